/*
 * Reads login days and a claimed bitmask, then the base strings; each extended parameter is the
 * login-day requirement for the reward at that index.
 */
using UnityEngine;
using System;

public class OperationAccumulativeLogin : OperationClassBase
{
    public uint nLoginDays;
    public uint nChargeReward;

    public override void PacketTo(NetPacket pack)
    {
        pack.Read(out nLoginDays);
        pack.Read(out nChargeReward);

        base.BasePacketTo(pack);
    }

    public OPERATION_PRIZE_STATE GetRewardState(int index = 0)
    {
        //ClientPrizeInfoWithDay = true, ClientPrizeInfo中重载向前端抛出的是需要登录天数
        if ((index >= 0 && index < m_ListExtParam.Count) && m_ListExtParam[index] <= nLoginDays)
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
