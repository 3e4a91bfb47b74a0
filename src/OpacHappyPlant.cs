/*
 * Reward states come from a prototype list and server-wide progress, both read in the
 * protocol-specific step before the save-data block, plus a per-player claimed bitmask in
 * save-data slot 3.
 */
using UnityEngine;

public class OpacHappyPlant : OperationClassBase
{
    enum E_SAVEDATA_TYPE
    {
        BuyCount = 0,               //购买次数
        TotalScore,                 //总积分
        LotteryFlag,                //抽奖标记
        RewardFlag,                 //领取标记

        SaveDataCount,              //存储数量
    }
    public HappyPlantPrototype mProto;
    public uint nTotalProgress;         //全服进度

    public override void SpecialPacketTo(NetPacket pack)
    {
        StreamHelper.LoadFromStream(out mProto, pack.Content);
        pack.Read(out nTotalProgress);
    }

    //射箭积分
    public uint nTotalScore {  get { return GetSaveData((int)E_SAVEDATA_TYPE.TotalScore); }  }
    /// <summary>
    /// Type 0 rewards are claimed per player: a set claimed bit comes first, otherwise they are
    /// claimable once nTotalProgress, not the player's nTotalScore, reaches reqScore. Any other
    /// type has no claim step and reads as obtained as soon as progress reaches reqScore.
    /// </summary>
    public OPERATION_PRIZE_STATE GetStateByIdx(int nIdx)
    {
        if (nIdx >= 0 && nIdx < mProto.allRewardDataList.Count)
        {
            // 分数达到
            if (mProto.allRewardDataList[nIdx].rewardType == 0)
            {
                if (BIT_SET(GetSaveData((int)E_SAVEDATA_TYPE.RewardFlag), nIdx))
                {
                    return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_HAVE_OBTAIN;
                }
                else if(mProto.allRewardDataList[nIdx].reqScore <= nTotalProgress)
                {
                    return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN;
                }
            }
            else if(nTotalProgress >= mProto.allRewardDataList[nIdx].reqScore)     
            {
                return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_HAVE_OBTAIN;
            }
        }
        return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_NOT_OBTAIN;
    }

    /// <summary>
    /// Stops at the first claimable reward; only type 0 rewards can trigger it.
    /// </summary>
    public override bool CheckRedDot()
    {
        for (int i = 0; i < mProto.allRewardDataList.Count; i++)
        {
            if (GetStateByIdx(i) == OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN)
            {
                return true;
            }
        }
        return false;
    }
}
