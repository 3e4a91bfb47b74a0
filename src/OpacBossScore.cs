/*
 * Uses the base PacketTo order and loads only a score prototype in the protocol-specific step; the
 * score and the claimed flags then arrive as save-data slots 0 and 1.
 */
using UnityEngine;

public class OpacBossScore : OperationClassBase
{
    enum E_SAVEDATA_TYPE
    {
        TotalScore = 0,             //总积分
        RewardFlag,                 //领取标记

        SaveDataCount,              //存储数量
    }
    public BossScorePrototype mProto;

    public override void SpecialPacketTo(NetPacket pack)
    {
		StreamHelper.LoadFromStream (out mProto, pack.Content);

    }
    
    public uint nTotalScore { get { return GetSaveData((int)E_SAVEDATA_TYPE.TotalScore); } }

    /// <summary>
    /// A set claimed bit wins; otherwise a reward is claimable once the total score reaches its
    /// reqScore, e.g. reqScore 100 with a score of 150. Out-of-range indices are never claimable.
    /// </summary>
    public OPERATION_PRIZE_STATE GetStateByIdx(int nIdx)
    {
        if (nIdx >= 0 && nIdx < mProto.allRewardDataList.Count)
        {
            if (BIT_SET(GetSaveData((int)E_SAVEDATA_TYPE.RewardFlag), nIdx))
            {
                return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_HAVE_OBTAIN;
            }
            else if (mProto.allRewardDataList[nIdx].reqScore <= nTotalScore)
            {
                return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN;
            }
        }
        return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_NOT_OBTAIN;
    }
}
