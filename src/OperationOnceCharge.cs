/*
 * Reads charge and claim bitmasks, then the base strings; the number of extended parameters bounds
 * the valid reward indices.
 */
using UnityEngine;

public class OperationOnceCharge : OperationClassBase
{
    public uint nChargeRecord;
    public uint nChargeReward;

    public override void PacketTo(NetPacket pack)
    {
        pack.Read(out nChargeRecord);
        pack.Read(out nChargeReward);

        base.BasePacketTo(pack);
    }

    public OPERATION_PRIZE_STATE GetRewardState(int index = 0)
    {
        // The charge bit must be set before the claim bit counts, so a claim bit alone still reads
        // as not obtainable.
        if ((index >= 0 && index < m_ListExtParam.Count) && (nChargeRecord & (1 << index)) > 0)
        {
            if ((nChargeReward & (1 << index)) > 0)
            {
                return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_HAVE_OBTAIN;
            }
            return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN;
        }
        return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_NOT_OBTAIN;
    }
}
