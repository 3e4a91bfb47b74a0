/*
 * Keeps one shared registry of activities built from the prototype, prize and item box tables,
 * plus progress counters that the update calls fill in. LoadAllActivity fills the dictionary that
 * the lookup, eligibility, liveness and click methods read, so it must run before them. Computing
 * the current liveness total also refreshes the cached award flag. The click overloads find an
 * activity by sub type or id and pass it to Activity.TryClick.
 */
using UnityEngine;
using System.Collections.Generic;
using ZalleVik;
public class ActivityMgr {
	/// <summary>
	/// Created eagerly, and every caller shares it; the public getters hand out the live
	/// collections.
	/// </summary>
	private static ActivityMgr mInstance = new ActivityMgr();
	public static ActivityMgr Instance {
		get {
			return mInstance;
		}
	}

	/// <summary>
	/// Activity id to finish count; new ids are added even with a count of zero, but a zero count
	/// never overwrites an existing entry.
	/// </summary>
	Dictionary<uint,uint> mTreasureTargetDic = new Dictionary<uint, uint>();
	public Dictionary<uint,uint> AllTreasureTargetDic{
		get{ return mTreasureTargetDic; }
	}

	public struct FindResCountData
	{
		public uint mFindNum;
		public string mExtraString;
		public uint[] mExtraCount;
	}
	Dictionary<uint,FindResCountData> mFindResDic = new Dictionary<uint, FindResCountData>();
	public Dictionary<uint,FindResCountData> AllFindResDic{
		get{ return mFindResDic; }
	}

	uint mTreasureKeyNum = 0;
	public uint TreasureKeyNum{
		get{
			// Recomputed on every read. For example, counts 2 and 3 with mAwordkey 1 and 4 give 2
			// + 12 = 14. Ids that have no TreasureTarget template add nothing.
			uint keyNum = 0;
			foreach(KeyValuePair<uint,uint> target in mTreasureTargetDic){
				TreasureTarget template;
				if(TreasureTarget.mTemplateList.TryGetValue(target.Key,out template)){
					uint targetNum = target.Value;
					if(targetNum > 0){
						keyNum += targetNum * template.mAwordkey;
					}
				}
			}
			mTreasureKeyNum = keyNum;
			return mTreasureKeyNum;
		}
	}

	Dictionary<uint,Activity> m_activityDic = new Dictionary<uint, Activity>();
	public Dictionary<uint,Activity> AllActivity{
		get{ return m_activityDic; }
	}

	List<uint> mTreasureAwordRecords = new List<uint>();
	public List<uint> TreasureAwordRecords{
		get{ return mTreasureAwordRecords; }
	}

	bool mBHaveLivenessAward = false;

	public void UpdateTreasureAwordDic(uint awordId){
		// Each award id is recorded only once.
		if(!mTreasureAwordRecords.Contains(awordId)){
			mTreasureAwordRecords.Add(awordId);
		}
	}

	public void UpdateTreasureTargetDic(uint actId,uint finishNum){
		if(mTreasureTargetDic.ContainsKey(actId)){
			if(finishNum > 0){
				mTreasureTargetDic[actId] = finishNum;
			}
		}else{
			mTreasureTargetDic.Add(actId,finishNum);
		}
	}

	public void UpdateFindResDic(uint actId,uint findNum,string extraCount = ""){

		FindResCountData tmpData;
		bool removeData = false;
		// A nonzero count overwrites an existing entry and a zero count removes it. A new entry is
		// added even when the count is zero. Because FindResCountData is a struct, the changed
		// copy must be written back.
		if(mFindResDic.TryGetValue(actId,out tmpData)){
			if(findNum > 0){
				tmpData.mFindNum = findNum;
				tmpData.mExtraString = extraCount;
				mFindResDic[actId] = tmpData;
			}else{
				mFindResDic.Remove(actId);
				removeData = true;
			}
		}else{
			tmpData = new FindResCountData();
			tmpData.mFindNum = findNum;
			tmpData.mExtraString = extraCount;
			tmpData.mExtraCount = new uint[3];
			mFindResDic.Add(actId,tmpData);
		}

		if(!removeData){
			// Parses up to three '|'-separated fields. For example, "4|7" sets slots 0 and 1 to 4
			// and 7. Writing into the shared array updates the stored entry. An existing entry
			// keeps its old array, so any slots beyond the new field count keep their earlier
			// values, and a field that fails to parse becomes 0.
			string[] strArrs = mFindResDic[actId].mExtraString.Split('|');
			for(int i=0;i<strArrs.Length;++i){
				if(i >= 3) break;
				uint.TryParse(strArrs[i],out mFindResDic[actId].mExtraCount[i]);
			}
		}

	}

	/// <summary>
	/// Returns the first activity whose group id matches, in dictionary enumeration order, or null.
	/// </summary>
	public Activity GetActivityByGroupId( uint nGroupId )
	{
		Dictionary<uint,Activity>.Enumerator it = m_activityDic.GetEnumerator();
		while (it.MoveNext ())
		{
			Activity act = it.Current.Value;
			if( nGroupId == act.ActivityGroupId )
			{
				it.Dispose();
				return act;
			}
		}
		it.Dispose();
		return null;
	}

	/// <summary>
	/// Ascending by SortIndex. List.Sort is not stable, so activities with equal indexes may come
	/// out in any order.
	/// </summary>
	int SortBySortIndex(Activity a,Activity b) {    
		return (a.SortIndex < b.SortIndex) ? -1 : ((a.SortIndex > b.SortIndex) ? 1 : 0);
	}


	/// <summary>
	/// Rebuilds the activities from the tables: rows of one group go to the group's first activity.
	/// </summary>
	public void LoadAllActivity()
	{
		// Activities wait here so they can be sorted. A later row joins whichever activity of its
		// group was created first in table order.
		List<Activity> tmpList = new List<Activity>();
		m_activityDic.Clear();

		Dictionary<uint,ActivityPrototype>.Enumerator actIt = ActivityPrototype.mTemplateList.GetEnumerator();
		while( actIt.MoveNext() )
		{
			ActivityPrototype actPro = actIt.Current.Value;

			Activity act = null;
			if( actPro.m_nGroupId != 0 )  
			{  
				act = tmpList.Find(a => a.ActivityGroupId == actPro.m_nGroupId);
			}
			
			if (null == act)
			{
				act = new Activity();

				act.m_mainEntry.mActPrototype = actPro;

				ActivityPrize actPrize = null;
				if( ActivityPrize.mTemplateList.TryGetValue(actPro.m_nPrizeId , out actPrize) )
				{
					act.m_mainEntry.mActPrize = actPrize;
					ItemBoxAct actItemBox = null;
					uint nItemBoxId = 0;
					// A prize string that is not a plain number parses to 0, so the item box is
					// then looked up under id 0.
					uint.TryParse(actPrize.mPrizeStr,out nItemBoxId);
					if( ItemBoxAct.mTemplateList.TryGetValue(nItemBoxId,out actItemBox) )
					{
						act.m_mainEntry.mActItemBox = actItemBox;
					}
				}
				
				tmpList.Add(act);		
			}
			else
			{
				if (null == act.m_subEntrys)
				{
					act.m_subEntrys = new List<ActivityEntry>();
				}
				
				ActivityEntry actEntry = new ActivityEntry();
				actEntry.mActPrototype = actPro;
				
				ActivityPrize actPrize = null;
				if( ActivityPrize.mTemplateList.TryGetValue(actPro.m_nPrizeId , out actPrize) )
				{
					actEntry.mActPrize = actPrize;

					ItemBoxAct actItemBox = null;
					uint nItemBoxId = 0;
					uint.TryParse(actPrize.mPrizeStr,out nItemBoxId);
					if( ItemBoxAct.mTemplateList.TryGetValue(nItemBoxId,out actItemBox) )
					{
						actEntry.mActItemBox = actItemBox;
					}
				}
				
				act.m_subEntrys.Add(actEntry);
			}
			
		}
		actIt.Dispose();

		// Sorting first fills the dictionary in SortIndex order. Add throws if two activities
		// share an ActivityId.
		tmpList.Sort(SortBySortIndex);

		foreach(Activity act in tmpList)
		{
			m_activityDic.Add(act.ActivityId, act);
		}
	}
	
	public void ResetAllActivity()
	{
		Dictionary<uint,Activity>.Enumerator actIt = m_activityDic.GetEnumerator();
		while( actIt.MoveNext() )
		{
			Activity act = actIt.Current.Value;
			act.Reset();
		}		
		actIt.Dispose();
	}
	
	public Activity GetActivity(uint nId)
	{
		Activity act = null;		
		if (m_activityDic.TryGetValue(nId, out act))
		{
			return act;
		}
		return null;
	}
	
	public bool CheckCanJoinBySubType(EACTIVITY_SUB_TYPE subType)
	{
		Activity act = GetActivityBySubType(subType);
		if (act == null || act.IsEnable == false)
		{
			return false;
		}
		
		if (GlobalVar.GangLeagueHideId != 0 && act.ActivityId == GlobalVar.GangLeagueHideId)  
		{
			return false;  
		}
		
		if (act.LimitClass != 0)
		{
			// Every bit of LimitClass must be set in the hero's Class. For example, limit 6 with
			// class 2 gives 2 & 6 = 2, not 6, so the hero is rejected.
			if ((Hero.MyHero.Class & (int)act.LimitClass) != (int)act.LimitClass)
			{
				return false;
			}
		}

		// Level 23 gives (23 / 5 + 1) * 5 = 25, so a limit of 26 or more fails here.
		if (act.LevelLimit > (Hero.MyHero.GetLevel() / 5 + 1  ) * 5)
		{
			return false;
		}
		
		if (act.LevelLimit > Hero.MyHero.Level)
		{
			return false;
		}
		
		// The activity is joinable only in the range [StartTime, EndTime) and inside the time zone
		// window. If no time info is found, this check does not block.
		if(act.StartTime > Hero.MyHero.GameServerTime)
		{
			return false;
		}
		if(act.EndTime <= Hero.MyHero.GameServerTime)
		{
			return false;
		}
		CTimeInfo info = CTimeZoneMgr.Instance.GetTimeInfo(act.TimeZoneId);
		if (info != null && info.IsInTimeZones() == false)
		{
			return false;
		}
		
		return true;
	}
	
	public Activity GetActivityBySubType(EACTIVITY_SUB_TYPE subType)
	{
		Activity act = null;
		Dictionary<uint,Activity>.Enumerator actIt = m_activityDic.GetEnumerator();
		while( actIt.MoveNext() )
		{
			Activity iter = actIt.Current.Value;
			if(iter.ActivitySubType == (uint)subType)
			{
				act = iter;
				break;
			}
		}		
		actIt.Dispose();
		return act;
	}

	public bool GetLivenessAwardState()
	{
		return mBHaveLivenessAward;
	}
	public void UpdateLivenessAwardState(uint nLiveness)
	{
		// The flag is cleared first, then set if any gift row needs at most nLiveness points and
		// its reward has not been taken yet.
		mBHaveLivenessAward = false;
		Dictionary<uint, GG_EverydayMustDoGift>.Enumerator actIt = GG_EverydayMustDoGift.mTemplateList.GetEnumerator();
		while( actIt.MoveNext() )
		{
			GG_EverydayMustDoGift award = actIt.Current.Value;
			if(nLiveness >= award.needpoint && (!Hero.MyHero.HasGetReward(award.doGiftid)))
			{
				mBHaveLivenessAward = true;
				break;
			}
		}
	}

	/// <summary>
	/// GetLivenessAwardState reflects the total most recently passed to UpdateLivenessAwardState,
	/// including the one computed here.
	/// </summary>
	public uint GetCurLiveness()
	{
		uint nLiveness = 0;
		Dictionary<uint,Activity>.Enumerator actIt = m_activityDic.GetEnumerator();
		while( actIt.MoveNext() )
		{
			Activity iter = actIt.Current.Value;
			nLiveness += iter.CurLiveness;
		}		
		actIt.Dispose();


		UpdateLivenessAwardState(nLiveness);
		
		return nLiveness;

	}
	
	public uint GetMaxLiveness()
	{
		uint nLiveness = 0;
		Dictionary<uint,Activity>.Enumerator actIt = m_activityDic.GetEnumerator();
		while( actIt.MoveNext() )
		{
			Activity iter = actIt.Current.Value;
			nLiveness += iter.MaxLiveness;
		}		
		actIt.Dispose();

		return nLiveness;
	}
	
	public Activity.TryClickResult TryClickActivity(EACTIVITY_SUB_TYPE subType)
	{
		// If no activity is found, prompt 42033 is shown and TryClick_CommonFailed is returned.
		Activity.TryClickResult result = Activity.TryClickResult.TryClick_CommonFailed;
		Activity act = GetActivityBySubType(subType);		
		if (act != null )
		{
			return TryClickActivity(act);
		}
		else
		{
			PromptBoxMgr.Instance.PopPromtpBubblingBoxById(42033, true);
		}
		return result;
	}
	
	public Activity.TryClickResult TryClickActivity(uint nId)
	{
		Activity.TryClickResult result = Activity.TryClickResult.TryClick_CommonFailed;
		Activity act = GetActivity(nId);		
		if (act != null )
		{
			return TryClickActivity(act);
		}
		else
		{
			PromptBoxMgr.Instance.PopPromtpBubblingBoxById(42033, true);
		}
		return result;
	}
	
	public Activity.TryClickResult TryClickActivity(Activity activity)
	{
		Activity.TryClickResult result = Activity.TryClickResult.TryClick_CommonFailed;
		
		// A null activity returns TryClick_CommonFailed without showing any prompt.
		if (activity != null )
		{
			result = activity.TryClick();
		}
		return result;
	}
}
