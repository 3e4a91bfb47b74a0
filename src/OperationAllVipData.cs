/*
 * The server-wide VIP player count drives the states; parameter 0 is a VIP level, and parameters 1
 * onward are player-count thresholds reused in blocks.
 */
using UnityEngine;

public class OperationAllVipData : OperationClassBase
{
    public uint nVipPlayerCount;
    public uint receivedRecord;

    public override void PacketTo(NetPacket pack)
    {
        pack.Read(out nVipPlayerCount);
        pack.Read(out receivedRecord);

        base.BasePacketTo(pack);
    }
    
    /// <summary>
    /// The index wraps over the thresholds, and any index past the first block also needs the
    /// hero's VIP level to reach parameter 0. Example: parameters 5, 10, 20, 30 make index 4 use
    /// threshold 20 and require VIP 5.
    /// </summary>
    public OPERATION_PRIZE_STATE GetRewardState(int index = 0)
    {
        if (index >= 0 && index < rewards.Count)
        {
            int vipLvCount = m_ListExtParam.Count - 1; // 奖励等级
            bool bVipLvLimit = (index / vipLvCount) > 0;
            int targetInd = index % vipLvCount;
            if (nVipPlayerCount >= m_ListExtParam[targetInd + 1])
            {
                if ((receivedRecord & (1 << index)) > 0)
                {
                    return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_HAVE_OBTAIN;
                }
                else if (!bVipLvLimit || Hero.MyHero.m_VipManager.m_vipLevel >= m_ListExtParam[0])
                {
                    return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN;
                }
            }
        }
        return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_NOT_OBTAIN;
    }

    //获取VIP人数的需求数字
    public int GetVipRequiredCount(int index)
    {  
        // Uses the same wrap-around mapping as GetRewardState, without the range check.
        int vipLvCount = m_ListExtParam.Count - 1; // 奖励等级
        int targetInd = index % vipLvCount;

        return m_ListExtParam[targetInd + 1];
    }
}
