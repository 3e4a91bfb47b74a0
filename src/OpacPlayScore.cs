/*
 * Tracks a score activity: the prototype lists score thresholds, save-data slots hold the total
 * score and claimed bitmask, and the user-data string holds per-entry participation counts. The
 * client-info JSON is parsed as ClentInfoWithDesc through the ParseClientInfo override, which the
 * base parsing calls, so descriptions are available through the clientInfo property.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpacPlayScore : OperationClassBase
{
    enum E_SAVEDATA_TYPE
    {
        TotalScore = 0,             //总积分
        RewardFlag,                 //领取标记

        SaveDataCount,              //存储数量
    }

    public PlayScorePrototype mProto;
    public class OneUserData
    {
        public uint joinCnt;        //参与次数
        public uint surplusNum;     //剩余次数
    }
    public Dictionary<uint, OneUserData> mUserData = new Dictionary<uint, OneUserData>();

    /// <summary>
    /// Hides the base field with a cast, so it yields null if the stored object is not a
    /// ClentInfoWithDesc.
    /// </summary>
    public new ClentInfoWithDesc clientInfo { get { return base.clientInfo as ClentInfoWithDesc; } }

    public uint nTotalScore { get { return GetSaveData((int)E_SAVEDATA_TYPE.TotalScore); } }

    public override void SpecialPacketTo(NetPacket pack)
    {
		StreamHelper.LoadFromStream (out mProto, pack.Content);
    }

    /// <summary>
    /// User data is a flat run of triples (index, join count, remaining count) read until empty; a
    /// repeated index keeps the last triple.
    /// </summary>
    public override void ParseUserData()
    {
        mUserData.Clear();
        if (!string.IsNullOrEmpty(m_strUserData))
        {
            TextUnpacker unpacker = new TextUnpacker(m_strUserData);
            while (!unpacker.IsEmpty())
            {
                OneUserData one = new OneUserData();

                uint idx = unpacker.UnpackUInt32();
                one.joinCnt = unpacker.UnpackUInt32();
                one.surplusNum = unpacker.UnpackUInt32();

                mUserData[idx] = one;
            }
        }
    }

    public override void ParseClientInfo(string str)
    {
        base.clientInfo = JsonUtility.FromJson<ClentInfoWithDesc>(str);
    }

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

    /// <summary>
    /// An unknown index returns a fresh zeroed entry that is not added to the dictionary.
    /// </summary>
    public OneUserData GetUserDataByIdx(uint idx)
    {
        OneUserData retData;
        if (mUserData.TryGetValue(idx, out retData))
        {
            return retData;
        }
        return new OneUserData();
    }
}
