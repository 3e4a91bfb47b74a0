/*
 * Reads charge and claim bitmasks, then a counted list of typed uint lists, then the shared base
 * strings; reward states come from the two bitmasks.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpacSurprisingGift : OperationClassBase
{
    public uint nChargeRecord;
    public uint nChargeReward;
    public List<uint> nPayItemList;

    public override void PacketTo(NetPacket pack)
    {
        pack.Read(out nChargeRecord);
        pack.Read(out nChargeReward);

        //GOLD_CHARGE_ITEM_LIST  元宝重置礼包礼包商品配置

        uint count = 0;
        pack.Read(out count);
        // Every typed list is read to keep the stream aligned, but only the type 1 list is kept;
        // if no entry has type 1, nPayItemList stays as it was.
        for (int i = 0; i < count; i++)
        {
            uint type = 0;
            pack.Read(out type);
            List<uint> list = new List<uint>();
            PacketCollectionHelper.Read(list, pack);

            if (type == 1)
            {
                nPayItemList = list;
            }    
        }

        base.BasePacketTo(pack);
    }

    public OPERATION_PRIZE_STATE GetStateByIdx(int nIdx)
    {
        // Extended parameter 0 caps the usable slots, and a missing parameter reads as 0, which
        // blocks every index.
        if (nIdx >= 0 && nIdx < rewards.Count && nIdx < GetExtParam(0))
        {
            if ((nChargeReward & (1 << nIdx)) > 0)
            {
                return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_HAVE_OBTAIN;
            }
            else if ((nChargeRecord & (1 << nIdx)) > 0)
            {
                return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN;
            }
        }
        return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_NOT_OBTAIN;
    }
}
