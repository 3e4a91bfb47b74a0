/*
 * Reads the charged amount and claimed bitmask, then the shared base strings.
 */
using UnityEngine;

public class OperationAccumulativeCharge : OperationClassBase
{   
    public uint nChargeCash;
    public uint nChargeReward;
    public override void PacketTo(NetPacket pack)
    {
        pack.Read(out nChargeCash);
        pack.Read(out nChargeReward);

        base.BasePacketTo(pack);
    }
}
