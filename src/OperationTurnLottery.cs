/*
 * Reads the maximum and used draw counts and a claimed bitmask, then the base strings.
 */
using UnityEngine;

public class OperationTurnLottery : OperationClassBase
{
    public uint nMaxTimes;
    public uint nUseTimes;
    public uint nChargeReward;
    public uint nRemainTimes
    {
        // Example: a maximum of 10 with 3 used gives 7.
        get { return nMaxTimes - nUseTimes; }
    }

    public override void PacketTo(NetPacket pack)
    {
        pack.Read(out nMaxTimes);
        pack.Read(out nUseTimes);
        pack.Read(out nChargeReward);

        base.BasePacketTo(pack);
    }
}
