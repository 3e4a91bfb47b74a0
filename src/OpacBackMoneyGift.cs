/*
 * Reads charge and claim bitmasks, a raw condition type and a list of condition values, then the
 * shared base strings; the enum names condition types 1 to 3.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpacBackMoneyGift : OperationClassBase
{
    public enum E_CONDITON_TYPE
    {
        CONDITION_LEVEL = 1,
        CONDITION_LOGIN = 2,
        CONDITION_FIGHT = 3,
    }
    
    public uint nChargeRecord;
    public uint nChargeReward;
    public uint nConditionType;
    public List<uint> nConditionData = new List<uint>();

    public override void PacketTo(NetPacket pack)
    {
        pack.Read(out nChargeRecord);
        pack.Read(out nChargeReward);
        pack.Read(out nConditionType);
        PacketCollectionHelper.Read(nConditionData, pack);

        base.BasePacketTo(pack);
    }
}
