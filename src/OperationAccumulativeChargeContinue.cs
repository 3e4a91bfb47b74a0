/*
 * Reads a claimed bitmask, qualifying day count, charged amount, current day and per-day amount,
 * in that wire order rather than field order, then the base strings.
 */
using UnityEngine;

public class OperationAccumulativeChargeContinue : OperationClassBase
{
    public uint nChargeCash;
    public uint nChargeReward;
    public uint nChargeContinueDay;
    public uint nChargeCurDay;
    public uint nPerMoney;
    public override void PacketTo(NetPacket pack)
    {
        pack.Read(out nChargeReward);
        pack.Read(out nChargeContinueDay);
        pack.Read(out nChargeCash);
        pack.Read(out nChargeCurDay);
		pack.Read(out nPerMoney);

        base.BasePacketTo(pack);
    }

    /// <summary>
    /// Day 0 depends on the charged amount reaching nPerMoney; a day above 0 is claimable once it
    /// is at most nChargeContinueDay, so with 2 days, days 1 and 2 qualify unless already claimed.
    /// </summary>
    public OPERATION_PRIZE_STATE GetRewardState(int day = 0)
    {
        if ((nChargeReward & (1 << day)) > 0)
        {
            return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_HAVE_OBTAIN;
        }
        else if ((day == 0 && nPerMoney <= nChargeCash) || (day > 0 && day <= nChargeContinueDay))
            return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN;
        else
            return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_NOT_OBTAIN;
    }
}
