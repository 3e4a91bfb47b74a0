/*
 * Reads a claimable flag and a claimed bitmask, then the base strings.
 */
using UnityEngine;

public class SpecialFirstCharge : OperationClassBase
{
    public bool bCanGetReward;
    public uint nChargeReward;
    public uint nNeedChargeMoney;

    public override void PacketTo(NetPacket pack)
    {
        pack.Read(out bCanGetReward);
        pack.Read(out nChargeReward);
        
        base.BasePacketTo(pack);

        // Must follow BasePacketTo, which fills the parameters; a missing parameter 0 gives 0.
        nNeedChargeMoney = (uint)GetExtParam(0);
    }
}
