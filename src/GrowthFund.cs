/*
 * Parses a fund the player can buy into one item per level milestone, each with a target level and
 * payout, and sorts the items for display. The packet carries the purchase flag, claimed bitmask,
 * price and VIP limit, then a counted list of target and money pairs, and only after that the
 * shared base strings. Item states compare the hero's level at parse time with each target, so
 * they do not change until the next packet.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

//成长基金
public class GrowthFund : OperationClassBase
{
    public uint nChargeReward;
    public uint nVipLimit;
    public uint nNeedGold;
    public bool bPlayerBuy;

    public List<ZalleVik.UIItemData> growthFundItemData = new List<ZalleVik.UIItemData>();

    public override void PacketTo(NetPacket pack)
    {
        growthFundItemData.Clear();

        pack.Read(out bPlayerBuy);
        pack.Read(out nChargeReward);
        pack.Read(out nNeedGold);
        pack.Read(out nVipLimit);

        //build item info   
        UInt32 count = 0;
        pack.Read(out count);
        for (int i = 0; i < count; ++i)
        {
            sngx_OpacGrowthFundItemData itemData = new sngx_OpacGrowthFundItemData();
            itemData.nIndex = i;
            itemData.nCurrent = (uint)Hero.MyHero.Level;
            pack.Read(out itemData.nTarget);
            pack.Read(out itemData.nMoney);

            // Example: bought, nChargeReward 0b001, level 30 and targets 20, 25, 40 give item 0
            // claimed because its bit is set, item 1 claimable and item 2 not reached; the sort
            // then yields items 1, 2, 0.
            if (bPlayerBuy == false)
            {
                itemData.state = OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_NOT_OBTAIN;
            }
            else if (bPlayerBuy && (nChargeReward & (1 << i)) == 0 && itemData.nCurrent >= itemData.nTarget)
            {
                itemData.state = OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN;
            }
            else if (bPlayerBuy && (nChargeReward & (1 << i)) == 0 && itemData.nCurrent < itemData.nTarget)
            {
                itemData.state = OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_NOT_OBTAIN;
            }
            else
            {
                itemData.state = OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_HAVE_OBTAIN;
            }

            growthFundItemData.Add(itemData);
        }

        // Claimable items come first, then unreached, then claimed; ties keep index order, and any
        // other pair of differing states compares equal.
        growthFundItemData.Sort( (ZalleVik.UIItemData _a, ZalleVik.UIItemData _b) =>
            {   
                sngx_OpacGrowthFundItemData a = _a as sngx_OpacGrowthFundItemData;
                sngx_OpacGrowthFundItemData b = _b as sngx_OpacGrowthFundItemData;

                if (a.state == b.state)
                {
                    return a.nIndex - b.nIndex;
                }
                else
                {
                    if (a.state == OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN)
                        return -1;
                    else if (b.state == OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN)
                        return 1;

                    if (a.state == OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_HAVE_OBTAIN)
                        return 1;
                    else if (b.state == OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_HAVE_OBTAIN)
                        return -1;
                }

                return 0;
            }
        );

        base.BasePacketTo(pack);
    }
}
