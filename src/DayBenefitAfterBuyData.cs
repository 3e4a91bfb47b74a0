/*
 * Parses a bought daily-login reward pack into one UI slot per day and orders the slots for
 * display. Unlike most sibling classes, it reads the shared base strings first, then price, VIP
 * limit, purchase and login fields. The slot rewards come from the extended parameters rather than
 * the packet. Each slot's state combines the purchase flag, the login day count and a claimed
 * bitmask, and a sort then puts claimable slots first.
 */
using UnityEngine;
using System.Collections.Generic;

public class DayBenefitAfterBuyData : OperationClassBase
{
    public bool hasBuyed = false;

    public List<ZalleVik.UIItemData> slotDatas = new List<ZalleVik.UIItemData>();

    public bool bReceivedToday;
    public uint nReceivedRecord;
    public uint nLoginDays;
    public uint nNeedGold;
    public uint nVipLimit;

    public override void PacketTo(NetPacket pack)
    {
        BasePacketTo(pack);

        pack.Read(out nNeedGold);
        pack.Read(out nVipLimit);

        pack.Read(out hasBuyed);
        pack.Read(out bReceivedToday);
        pack.Read(out nReceivedRecord);
        pack.Read(out nLoginDays);
        slotDatas.Clear();
        // The first two extended parameters are skipped, so slot i uses parameter i + 2; with 5
        // parameters there are 3 slots, and with fewer than 3 the loop does not run.
        for (int i = 0; i < m_ListExtParam.Count - 2; ++i)
        {
            sngx_DayBenefitAfterBuyItemData itemData = new sngx_DayBenefitAfterBuyItemData();
            itemData.slotIndex = i;
            itemData.nReward = m_ListExtParam[i + 2];
            if (hasBuyed)
            {
                // Example: nLoginDays 3 and nReceivedRecord 0b101 give slot 0 claimed, slot 1
                // claimable, slot 2 claimed and slot 3 onward not yet reached.
                if (i < nLoginDays)
                {
                    if ((nReceivedRecord & (1 << i)) != 0)
                    {
                        itemData.state = OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_HAVE_OBTAIN;
                    }
                    else
                    {
                        itemData.state = OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN;
                    }
                }
                else
                {
                    itemData.state = OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_NOT_OBTAIN;
                }
            }
            else
            {
                itemData.state = OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_NOT_OBTAIN;
            }

            slotDatas.Add(itemData);
        }

        // Order is claimable slots, then unreached ones, then claimed ones, each group by slot
        // index.
        slotDatas.Sort((ZalleVik.UIItemData _a, ZalleVik.UIItemData _b) =>
            {
                sngx_DayBenefitAfterBuyItemData a = _a as sngx_DayBenefitAfterBuyItemData;
                sngx_DayBenefitAfterBuyItemData b = _b as sngx_DayBenefitAfterBuyItemData;

                if (a.state == b.state)
                {
                    return a.slotIndex - b.slotIndex;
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
    }
}
