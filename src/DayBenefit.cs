/*
 * Reads two reward flags, then leaves the remaining prize, parameter and client-info strings to
 * the shared base parsing.
 */
using UnityEngine;

public class DayBenefit : OperationClassBase
{
    public bool bCanReward;
    public bool bIsInRewardTime;

    public override void PacketTo(NetPacket pack)
    {
        pack.Read(out bCanReward);
        pack.Read(out bIsInRewardTime);

        base.BasePacketTo(pack);
    }
}
