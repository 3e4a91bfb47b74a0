/*
 * Models a player-facing activity made of one main ActivityEntry and optional sub-entries. Each
 * entry pairs a prototype record with prize and item-box data and per-player counts. Activity
 * reads almost every property from the main entry's prototype, sums liveness across all entries,
 * and hides joined and extra counts once the server time passes the record expiry timestamp.
 * TryClick runs an ordered chain of map, liveness, time, level, team and gang checks. It shows a
 * prompt on the first failure; otherwise it hands the activity's command URL to HyperlinkHelper.
 * The main entry's prototype must be assigned before most properties are read, because they
 * dereference it without a null check.
 */
using System;
using System.Collections.Generic;
using ZalleVik;

/// <summary>
/// One activity record holding its prototype, prize data, item box and the player's counts;
/// m_bEnable gates its liveness contribution.
/// </summary>
public class ActivityEntry
{
    public ActivityPrototype mActPrototype;
    public ActivityPrize mActPrize;
    public ItemBoxAct mActItemBox;
    /// <summary>
    /// Extra join allowance added on top of the prototype's max count. MaxCount here adds it
    /// unconditionally, while Activity.ExtraCount returns 0 for it after record expiry.
    /// </summary>
    public uint mExtCount = 0;
    public uint mJoinedCount = 0;
    public bool m_bEnable = false;  
    public bool m_bIsGmOpen = false;

    /// <summary>
    /// Liveness earned so far: joins are capped at the item box's liveness count, then multiplied
    /// by liveness per join. For example, count 3, joined 5 and per-join 10 give min(3,5)*10 = 30.
    /// A disabled entry, or one without an item box, yields 0.
    /// </summary>
    public uint Liveness
    {
        get
        {
            if (!m_bEnable)
            {
                return 0;
            }

            if (mActItemBox != null)
            {
                return Math.Min(mActItemBox.mLivenessCount, mJoinedCount) * mActItemBox.mLiveness;
            }

            return 0;
        }
    }

    /// <summary>
    /// Ceiling that Liveness reaches once joins meet the item box's count; 0 when the entry is
    /// disabled or has no item box.
    /// </summary>
    public uint MaxLiveness
    {
        get
        {
            if (!m_bEnable)
            {
                return 0;
            }
            if (mActItemBox != null)
            {
                return mActItemBox.mLivenessCount * mActItemBox.mLiveness;
            }

            return 0;
        }
    }

    public uint MaxCount
    {
        get
        {
            return mActPrototype.m_nMaxCount + mExtCount;
        }
    }
}

public class Activity : UIItemData
{
    public ActivityEntry m_mainEntry = new ActivityEntry();
    public List<ActivityEntry> m_subEntrys;
    /// <summary>
    /// Server time at which joined and extra counts stop being valid. With the default 0, they read
    /// as 0 for any non-negative server time until RecordExpireTs is set later than the current
    /// time.
    /// </summary>
    private uint mRecordExpireTs = 0;
    public bool IsActEnd = false;

    public enum TryClickResult
    {
        TryClick_Sucess,                //刷新活动界面
        TryClick_TeamControlled,        //打开团队  随后选是终止还是etc
        TryClick_TeamChangeLeader,      //需要更换队长
        TryClick_CommonFailed,          //其他失败情况
    }

    public uint ActivityId
    {
        get
        {
            return m_mainEntry.mActPrototype.m_nActId;
        }
    }
    
    public bool IsGmOpen
    {
        get {
            return m_mainEntry.m_bIsGmOpen; }
    }

    public uint LimitClass
    {
        get
        {
            return m_mainEntry.mActPrototype.m_nClass;
        }
    }

    public uint ActivityType
    {
        get
        {
            return m_mainEntry.mActPrototype.m_nType;
        }
    }

    public uint ActivitySubType
    {
        get
        {
            return m_mainEntry.mActPrototype.m_nSubType;
        }
    }

    public uint ActivityGroupId
    {
        get
        {
            return m_mainEntry.mActPrototype.m_nGroupId;
        }
    }
    public string Name
    {
        get
        {
            return m_mainEntry.mActPrototype.m_sName;
        }
    }

    public string Description
    {
        get
        {
            return m_mainEntry.mActPrototype.m_sDes;
        }
    }

    public string CommandUrl
    {
        get
        {
            return m_mainEntry.mActPrototype.m_sCommandUrl;
        }
    }

    public bool IsJoinLimit
    {
        get
        {
            // Limited only when the prototype has a non-zero max count and a join-limit flag of
            // exactly 1, and never for a group activity.
            return m_mainEntry.mActPrototype.m_nMaxCount != 0 && m_mainEntry.mActPrototype.m_nJoinLimit == 1 && !IsGroupActivity;
        }
    }

    public uint StartTime
    {
        get { return m_mainEntry.mActPrototype.m_nStartTime; }
    }

    public uint EndTime
    {
        get { return m_mainEntry.mActPrototype.m_nEndTime; }
    }

    public uint LevelLimit
    {
        get
        {
            return m_mainEntry.mActPrototype.m_nLevelLimit;
        }
    }

    public uint LivenessLimit
    {
        get
        {
            return m_mainEntry.mActPrototype.m_nLivenessLimit;
        }
    }

    public uint TimeZoneId
    {
        get
        {
            return m_mainEntry.mActPrototype.m_nTimeZoneId;
        }
    }

    public uint SortIndex
    {
        get
        {
            return m_mainEntry.mActPrototype.m_nSortIndex;
        }
    }

    public uint RecordExpireTs
    {
        set
        {
            mRecordExpireTs = value;
        }
    }

    public uint JoinedCount
    {
        get
        {
            // Expiry check shared with ExtraCount: once server time reaches mRecordExpireTs, the
            // stored count is reported as 0.
            if (Hero.MyHero.GameServerTime >= mRecordExpireTs)
            {
                return 0;
            }

            return m_mainEntry.mJoinedCount;
        }
    }

    public uint ExtraCount
    {
        get
        {
            if (Hero.MyHero.GameServerTime >= mRecordExpireTs)
            {
                return 0;
            }
            return m_mainEntry.mExtCount;
        }
    }

    public uint JoinMaxCount
    {
        get
        {
            // Uses ExtraCount, so the extra allowance drops out after record expiry; for example,
            // max 5 plus 2 extra gives 7 before expiry and 5 after.
            return m_mainEntry.mActPrototype.m_nMaxCount + ExtraCount;
        }
    }

    public uint ShowJoinMaxCount
    {
        get
        {
            // Same sum, built on the prototype's displayed max count instead of the real one.
            return m_mainEntry.mActPrototype.m_nShowMaxCount + ExtraCount;
        }
    }

    public bool IsGroupActivity
    {
        get
        {
            // An activity is a group only when it has at least one sub-entry; a null or empty list
            // means not a group.
            return m_subEntrys != null && m_subEntrys.Count > 0;
        }
    }

    public uint EntryCount
    {
        get
        {
            // Counts the main entry once if present, plus every sub-entry slot, null slots
            // included.
            uint count = 0;
            if (m_mainEntry != null)
            {
                count += 1;
            }
            if (m_subEntrys != null)
            {
                count += (uint)m_subEntrys.Count;
            }

            return count;
        }
    }

    public uint TeamTargetId
    {
        get
        {
            return m_mainEntry.mActPrototype.m_nTeamTargetId;
        }
    }

    public string TeamLimitStr
    {
        get
        {
            if (m_mainEntry.mActPrize != null)
            {
                return m_mainEntry.mActPrize.TeamLimitStr;
            }

            return string.Empty;
        }
    }

    public bool IsSingleOnly
    {
        get
        {
            if (m_mainEntry.mActPrize != null)
            {
                return m_mainEntry.mActPrize.IsSingleOnly;
            }
            return false;
        }
    }

    public bool IsNoNumLimit
    {
        get
        {
            if (m_mainEntry.mActPrize != null)
            {
                return m_mainEntry.mActPrize.IsNoNumLimit;
            }
            // Without prize data the activity counts as having no member limit, which makes
            // TryClick skip its team-membership branch.
            return true;
        }
    }

    public uint LimitMemNum
    {
        get
        {
            if (m_mainEntry.mActPrize != null)
            {
                return m_mainEntry.mActPrize.LimitMemNum;
            }
            return 0;
        }
    }

    public bool IsEnable
    {
        get
        {
            return m_mainEntry.m_bEnable;
        }
    }

    public uint CurLiveness
    {
        get
        {
            // Sums Liveness over the main entry and the non-null sub-entries; disabled entries add
            // 0.
            uint liveness = 0;
            if (m_mainEntry != null)
            {
                liveness += m_mainEntry.Liveness;
            }

            if (m_subEntrys != null)
            {
                for (int i = 0; i < m_subEntrys.Count; ++i)
                {
                    if (m_subEntrys[i] != null)
                    {
                        liveness += m_subEntrys[i].Liveness;
                    }
                }
            }
            return liveness;
        }
    }

    public uint MaxLiveness
    {
        get
        {
            // Same traversal as CurLiveness, summing each entry's maximum instead.
            uint liveness = 0;
            if (m_mainEntry != null)
            {
                liveness += m_mainEntry.MaxLiveness;
            }

            if (m_subEntrys != null)
            {
                for (int i = 0; i < m_subEntrys.Count; ++i)
                {
                    if (m_subEntrys[i] != null)
                    {
                        liveness += m_subEntrys[i].MaxLiveness;
                    }
                }
            }
            return liveness;
        }
    }

    public uint nRedDotId
    {
        get { return m_mainEntry.mActPrototype.m_RedDotId; }
    }
    
    public uint GetRewardItemId(uint nIdx)
    {
        // Only indices below 6 are read from the item box; higher indices, or no item box, give 0.
        if (m_mainEntry.mActItemBox != null && nIdx < 6)
        {
            return m_mainEntry.mActItemBox.itemid[nIdx];
        }

        return 0;
    }

    public uint GetRewardItemNum(uint nIdx)
    {
        if (m_mainEntry.mActItemBox != null && nIdx < 6)
        {
            return m_mainEntry.mActItemBox.itemnum[nIdx];
        }

        return 0;
    }

    public uint GetIconId()
    {
        if (m_mainEntry.mActItemBox == null)
        {
            return 0;
        }

        return m_mainEntry.mActItemBox.mIconId;
    }

    public bool IsGangActivity
    {
        get
        {
            return m_mainEntry.mActPrototype.bIsGangActivity;
        }
    }

    public uint GetBonusFactor()
    {
        // The bonus applies only while the bonus time zone exists and the current time lies inside
        // it; otherwise the factor is 0.
        CTimeInfo timeInfo = CTimeZoneMgr.Instance.GetTimeInfo(m_mainEntry.mActPrototype.m_nBonusTimeZoneId);
        if (timeInfo != null)
        {
            if (timeInfo.IsInTimeZones())
            {
                return m_mainEntry.mActPrototype.m_nExtFactor;
            }
        }

        return 0;
    }

    public uint GetBonusExpireTs()
    {
        CTimeInfo timeInfo = CTimeZoneMgr.Instance.GetTimeInfo(m_mainEntry.mActPrototype.m_nBonusTimeZoneId);
        if (timeInfo != null)
        {
            if (timeInfo.IsInTimeZones())
            {
                // Returns the bonus window's expiry, cast to uint, only while inside the window; 0
                // otherwise.
                return (uint)timeInfo.GetExpireTs();
            }
        }

        return 0;
    }

    /// <summary>
    /// Checks run in a fixed order, and the first one that fails shows its prompt and returns. Map
    /// type, liveness, time window and level therefore take priority over the team and gang checks.
    /// </summary>
    public TryClickResult TryClick()   //点击的时候要做检测
    {
        if (Hero.MyHero.MyMapInfo.subType == 17)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBoxById(33081);
            return TryClickResult.TryClick_CommonFailed;
        }

        if (LivenessLimit > Hero.MyHero.mLiveness)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(StringBuilderManager.Format(DataManager.GetStringLangById(14021), LivenessLimit));
            return TryClickResult.TryClick_CommonFailed;
        }

        CTimeInfo timeInfo = CTimeZoneMgr.Instance.GetTimeInfo(TimeZoneId);
        // Fails before the start time, and also outside the activity's time zone when one is
        // configured; if no time info is found, only the start-time check applies.
        if (Hero.MyHero.GameServerTime < StartTime || (timeInfo != null && !timeInfo.IsInTimeZones()))
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBoxById(400100125);
            return TryClickResult.TryClick_CommonFailed;
        }
        
        if (LevelLimit > Hero.MyHero.Level)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(StringBuilderManager.Format(DataManager.GetStringLangById(400100126), LevelLimit));
            return TryClickResult.TryClick_CommonFailed;
        }

        // For single-only activities, a team leader with online members is told to change leader;
        // any other player continues to the next checks.
        if (IsSingleOnly)   //单身
        {
            if (Hero.MyHero.m_Team != null && Hero.MyHero.m_Team.IsTeamLeader() && Hero.MyHero.m_Team.GetTeamOnlineMemCount() > 0)
            {
                PromptBoxMgr.Instance.PopPromtpBubblingBoxById(400200218);
                return TryClickResult.TryClick_TeamChangeLeader;
            }
        }
        else if (!IsNoNumLimit)
        {
            // Member-limited activities need the player to lead any team they are in. A non-leader
            // fails, and the prompt is skipped when the player is already following the leader.
            if (Hero.MyHero.m_Team != null)
            {
                if (!Hero.MyHero.m_Team.IsTeamLeader())
                {
                    if (!Hero.MyHero.IsFollowLeader)
                    {
                        PromptBoxMgr.Instance.PopPromtpBubblingBoxById(22014);
                    }
                    return TryClickResult.TryClick_CommonFailed;
                }
            }
            else  //入队
            {
                // With no team, the prompt is shown. If a team target exists, the team search form
                // opens on it and the click fails; otherwise the checks continue.
                PromptBoxMgr.Instance.PopPromtpBubblingBoxById(400004554);
                if (TeamTargetId != 0)
                {
                    ZalleVik.UIMainLayer.Instance.PushForm("sg_TeamView", new ZalleVik.FormParamter(FUNC_FORM_ARG.FORARG_TEAM_SEARCH, "sdmb_TeamListView", new ZalleVik.FormParamter(TeamTargetId)));
                    return TryClickResult.TryClick_CommonFailed;
                }
            }
        }
        
        if (IsGangActivity)
        {
            // A player with no gang fails and, unless the click lock check blocks it, is sent to
            // the faction form.
            if (Hero.MyHero.m_gangId == SIDUID.SIDUID_NULL)
            {
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(24159));

                if (!Hero.MyHero.ClickCheckIsLocked(159))
                {
                    ZalleVik.UIMainLayer.Instance.PushForm("sg_FactionView");
                }
                return TryClickResult.TryClick_CommonFailed;
            }
            else
            {
                // A team leader can proceed only when the team's IsSameGang flag is set.
                if (Hero.MyHero.m_Team != null && Hero.MyHero.m_Team.IsTeamLeader() && !Hero.MyHero.m_Team.IsSameGang)
                {
                    PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(24251));
                    return TryClickResult.TryClick_CommonFailed;
                }
            }
        }

        if (Hero.MyHero.m_Team != null && Hero.MyHero.IsFollowLeader)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBoxById(402000188);
            // The dialog's confirm callback stops following and then re-runs TryClick. This call
            // returns TeamControlled at once, without waiting for the player's answer.
            MessageManager.Instance.PopMsgBox(DataManager.GetStringLangById(16037), DataManager.GetCommandName(CommandName.eOK), (box) =>
            {
                if (Hero.MyHero.Controller != null)
                {
                    Hero.MyHero.Controller.EndFollowLeader();
                }
                TryClick();
            }, DataManager.GetCommandName(CommandName.eCancel));
            return TryClickResult.TryClick_TeamControlled;
        }
        
        // Once every check has passed, success depends only on whether the command URL was
        // processed.
        return HyperlinkHelper.ProcessUrl(CommandUrl) ? TryClickResult.TryClick_Sucess : TryClickResult.TryClick_CommonFailed;
    }

    public ActivityEntry GetEntryByActId(uint nActId)
    {
        // Searches the main entry first, then the non-null sub-entries in order; returns null when
        // no id matches.
        if (m_mainEntry.mActPrototype.m_nActId == nActId)
        {
            return m_mainEntry;
        }

        if (m_subEntrys != null)
        {
            for (int i = 0; i < m_subEntrys.Count; ++i)
            {
                if (m_subEntrys[i] != null && m_subEntrys[i].mActPrototype.m_nActId == nActId)
                {
                    return m_subEntrys[i];
                }
            }
        }

        return null;
    }

    public ActivityEntry GetEntryByIndex(uint nIdx)
    {
        // Index 0 is the main entry and index n maps to sub-entry n-1, with any out-of-range index
        // falling back to the main entry. For example, with two sub-entries, index 2 gives
        // m_subEntrys[1] and index 3 gives the main entry.
        if (nIdx == 0)
        {
            return m_mainEntry;
        }

        if (m_subEntrys != null)
        {
            --nIdx;
            if (nIdx < m_subEntrys.Count)
            {
                return m_subEntrys[(int)nIdx];
            }
        }

        return m_mainEntry;
    }

    public void Reset()
    {
        // Only disables entries, so their liveness reads 0; counts, prototypes and the record
        // expiry are left unchanged.
        if (m_mainEntry != null)
        {
            m_mainEntry.m_bEnable = false;
        }

        if (m_subEntrys != null)
        {
            for (int i = 0; i < m_subEntrys.Count; ++i)
            {
                if (m_subEntrys[i] != null)
                {
                    m_subEntrys[i].m_bEnable = false;
                }
            }
        }
    }

    public bool IsCanJoin()
    {
        // A LimitClass of 0 lets any class join.
        return
            IsEnable &&
            Hero.MyHero.GetLevel() >= LevelLimit &&
            (LimitClass == 0 || LimitClass == (int)Hero.MyHero.BaseClass);
    }

}
