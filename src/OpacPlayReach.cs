/*
 * Tracks a reward activity based on play counts. SpecialPacketTo loads the reward prototype from a
 * packet, and ParseUserData rebuilds a map from reward index to play count out of the user data
 * string. GetStateByIdx then checks a claimed bit in saved data before comparing that count with
 * the reward's goal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OpacPlayReach : OperationClassBase
{
	public PlayReachPrototype mProto;

	public Dictionary<uint, uint> mUserData;

	public OpacPlayReach()
	{
		this.mUserData = new Dictionary<uint, uint>();
	}

	public override void SpecialPacketTo(NetPacket pack)
	{
		// GetStateByIdx reads mProto's reward list, so this must run before any state query.
		StreamHelper.LoadFromStream<PlayReachPrototype>(out this.mProto, pack.Content);
	}

	public override void ParseUserData()
	{
		this.mUserData.Clear();
		if (!string.IsNullOrEmpty(this.m_strUserData))
		{
			TextUnpacker textUnpacker = new TextUnpacker(this.m_strUserData);
			// Values are read as key/count pairs of uints, and a repeated key keeps its last
			// count.
			while (!textUnpacker.IsEmpty())
			{
				uint key = textUnpacker.UnpackUInt32();
				this.mUserData[key] = textUnpacker.UnpackUInt32();
			}
		}
	}

	public ClentInfoWithDesc clientInfo
	{
		get
		{
			return base.clientInfo as ClentInfoWithDesc;
		}
	}

	public override void ParseClientInfo(string str)
	{
		base.clientInfo = JsonUtility.FromJson<ClentInfoWithDesc>(str);
	}

	public OPERATION_PRIZE_STATE GetStateByIdx(int nIdx)
	{
		if (nIdx >= 0 && nIdx < this.mProto.allRewardDataList.Count)
		{
			// A set claim bit wins over the count, so a claimed reward reports as obtained even if
			// its count is short.
			if (OperationClassBase.BIT_SET(this.GetSaveData((int)E_SAVEDATA_TYPE.RewardFlag), nIdx))
			{
				return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_HAVE_OBTAIN;
			}
			// With a goal of 5 and a count of 5 the reward is claimable, and an index missing from
			// mUserData counts as 0.
			if (this.mProto.allRewardDataList[nIdx].playGoalCnt <= this.GetPlayCountByIdx(nIdx))
			{
				return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN;
			}
		}
		return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_NOT_OBTAIN;
	}

	public uint GetPlayCountByIdx(int idx)
	{
		uint result;
		if (!this.mUserData.TryGetValue((uint)idx, out result))
		{
			return 0U;
		}
		return result;
	}

	private enum E_SAVEDATA_TYPE
	{
		RewardFlag,
		LastLoginTime,
		SaveDataCount
	}
}
