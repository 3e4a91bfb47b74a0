/*
 * Tracks a recharge reward activity that loads its prototype from a packet. Each reward's state
 * comes from a claim bit and a total score held in saved data.
 */
using System;
using UnityEngine;

public class OpacRecharge : OperationClassBase
{
	public RechargePrototype mProto;

	public OpacRecharge()
	{
	}

	public override void SpecialPacketTo(NetPacket pack)
	{
		StreamHelper.LoadFromStream<RechargePrototype>(out this.mProto, pack.Content);
	}

	public OPERATION_PRIZE_STATE GetStateByIdx(int idx)
	{
		if (idx >= 0 && idx < this.mProto.allRewardDataList.Count)
		{
			if (OperationClassBase.BIT_SET(this.GetSaveData((int)E_SAVEDATA_TYPE.RewardFlag), idx))
			{
				return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_HAVE_OBTAIN;
			}
			// A reward needing 100 is claimable once the saved total reaches 100, for example at
			// 120.
			if (this.mProto.allRewardDataList[idx].reqScore <= this.GetSaveData((int)E_SAVEDATA_TYPE.TotalScore))
			{
				return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_ACCEPT_OBTAIN;
			}
		}
		return OPERATION_PRIZE_STATE.OPERATION_PRIZE_STATE_NOT_OBTAIN;
	}

	/// <summary>
	/// The slot order here puts TotalScore at 0 and RewardFlag at 1, unlike the play-count
	/// activity.
	/// </summary>
	private enum E_SAVEDATA_TYPE
	{
		TotalScore,
		RewardFlag,
		SaveDataCount
	}
}
