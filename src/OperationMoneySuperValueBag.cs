/*
 * Reads charge and claim bitmasks, then the base strings; each reward group's state comes from its
 * bit in both masks.
 */
using UnityEngine;

public class OperationMoneySuperValueBag : OperationClassBase
{
    public uint nChargeRecord;
    public uint nChargeReward;
    public uint nSuperValueStageCount = 3;

    public override void PacketTo(NetPacket pack)
    {
        pack.Read(out nChargeRecord);
        pack.Read(out nChargeReward);

        base.BasePacketTo(pack);
    }

    /// <summary>
    /// Example: record 0b011 and reward 0b001 give index 0 claimed, index 1 claimable and index 2
    /// not yet claimable.
    /// </summary>
    public OPERATION_PRIZE_STATE GetStateByIdx(int nIdx)
    {
        if (nIdx >= 0 && nIdx < rewards.Count)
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
