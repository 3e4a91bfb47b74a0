/*
 * Keeps the client's copy of the local player's team: the leader, the other members and a
 * per-member state record. LoadTeamByPacket rebuilds everything from a full team packet, and
 * UpdateTeamByPacket applies flag-selected partial changes. LoadMemberByPacket and Remove handle
 * single joins and leaves. Each of these keeps m_memberCount equal to m_members.Count and raises
 * TEAM_UPDATE or TEAM_MEMBER_CHANGE events. The remaining methods are read-side helpers for the
 * UI, such as level checks, the computed team level, display order and leader handover. Every
 * method reads the local player through Hero.MyHero, and most assume it is set.
 */
using System;
using System.Collections.Generic;
/*
 * 组队信息
 * 城市中左上角组队信息模块
 * 组队详情界面
 * 地图队伍头像界面
 */
public class Team
{
    public stTeamInfo m_teamInfo = new stTeamInfo();
    public SIDUID m_teamID;
    public ObjGUID m_leaderGuid;
    /// <summary>
    /// Keyed by member guid, with the NULL guid value passed as the key comparer;
    /// GetMenberIndexByGuid adds the local hero separately, which shows the hero is not stored
    /// here.
    /// </summary>
    public Dictionary<ObjGUID, Character_Info> m_members = new Dictionary<ObjGUID, Character_Info>(ObjGUID.ObjGUID_NULL);      //最低4个队员（除去自己）不包含自己
    /// <summary>
    /// Holds one state record per member; because entries are written through their indexer and
    /// through TryGetValue copies, stTeamerInfo is a class, and such writes change the stored
    /// entry.
    /// </summary>
    public Dictionary<ObjGUID, stTeamerInfo> m_teamerInfo = new Dictionary<ObjGUID, stTeamerInfo>(ObjGUID.ObjGUID_NULL);
    public ObjGUID m_TargetGuid = ObjGUID.ObjGUID_NULL; //boss目标guid
    /// <summary>
    /// Read from packets only to size the member loops, then reset to the real m_members.Count;
    /// bIsFull relies on that value.
    /// </summary>
    private int m_memberCount = 0;
    public float m_TeamSpeed;
    public bool m_bTeamInCombat;
    public bool m_bFollowLeader;           // 自己是否跟随队长，断线之后再恢复数据（UI侧数据缓存）
    public Team()
    {
        m_teamInfo.m_flag = 0;
        m_teamInfo.m_levelMin = 0;
        m_teamInfo.m_levelMax = 0;
        m_TeamSpeed = 0f;

        m_TargetGuid = ObjGUID.ObjGUID_NULL;
        m_bFollowLeader = false;
    }

    // 获取队长信息
    public Character_Info GetLeaderInfo()
    {
        // The hero never appears in m_members, so when the hero leads there is nothing to return;
        // the leader guid is taken from Hero.MyHero.m_Team rather than this instance.
        if (Hero.MyHero.m_Team == null || Hero.MyHero.m_Team.IsTeamLeader())
        {
            return null;
        }

        ObjGUID leaderGuid = Hero.MyHero.m_Team.m_leaderGuid;
        Character_Info characterInfo;
        if (m_members.TryGetValue(leaderGuid, out characterInfo))
        {
            return characterInfo;
        }

        return null;
    }

    // 获取队员信息
    public Character_Info GetMemberInfo(ObjGUID guid)
    {
        if (Hero.MyHero.m_Team == null)
        {
            return null;
        }

        Character_Info characterInfo;
        if (m_members.TryGetValue(guid, out characterInfo))
        {
            return characterInfo;
        }

        return null;
    }

    // 通过lowId字段获取队伍成员信息
    public Character_Info GetMemberInfo(uint lowId)
    {
        if (Hero.MyHero.m_Team == null)
        {
            return null;
        }

        Character_Info characterInfo = null;

        // Only player-type guids can be rebuilt from a low id, so this overload finds players and
        // nothing else.
        ObjGUID guid = ObjectDef.MAKE_GUID(ObjectDef.OBJECT_TYPE.TYPE_PLAYER, lowId);
        if (m_members.TryGetValue(guid, out characterInfo))
            return characterInfo;

        return null;
    }

    // 队伍成员在线数目
    public int GetTeamOnlineMemCount()
    {
        int memOnline = 0;

        Dictionary<ObjGUID, Character_Info>.Enumerator it = m_members.GetEnumerator();
        while (it.MoveNext())
        {
            // Counts online members other than the local hero, since the hero is not in m_members.
            if (it.Current.Value.isOnline)
                memOnline++;
        }
        it.Dispose();

        return memOnline;
    }

    public int GetTeamMemberCount()
    {
        return m_members.Count;
    }
    /// <summary>
    /// Reads a full team snapshot; the read order must match the packet layout exactly. The fields
    /// come in this order: invite flag, team id, leader, team info, speed, combat flag, the
    /// leader's auto-match flag, member count, one teamer record, then each member.
    /// </summary>
    public void LoadTeamByPacket(NetPacket pack)
    {
        bool invite = false;
        pack.Read(out invite);
        pack.Read(out m_teamID);
        pack.Read(out m_leaderGuid);
        m_teamInfo.Deserialize(pack);
        pack.Read(out m_TeamSpeed);
        pack.Read(out m_bTeamInCombat);
        pack.Read(out Hero.MyHero.m_teamAutoMatchInfo.leaderAutoMatch);
        pack.Read(out m_memberCount);
        m_members.Clear();  //由于协议原因,必须做这步操作才能保证成员头像的显示
        m_teamerInfo.Clear();
        {
            stTeamerInfo ltInfo = new stTeamerInfo();
            ObjGUID guid;
            pack.Read(out guid);
            pack.Read(out ltInfo.state);
            pack.Read(out m_bFollowLeader);
            m_teamerInfo.Add(guid, ltInfo);
            if (Hero.MyHero != null)
            {
                Hero.MyHero.IsFollowLeader = m_bFollowLeader;
            }

            m_teamerInfo[guid].bWantBeInTeam = m_bFollowLeader;
        }
        if (invite)
        {
            // The invite notice has two variants: one when the hero is the leader, and a chat line
            // plus bubble otherwise.
            if (m_leaderGuid == Hero.MyHero.Guid)
            {
                string str = DataManager.GetStringLangById(16039);
                PromptBoxMgr.Instance.PopPromtpBubblingBox(Hero.MyHero.Name + str);
            }
            else
            {
                //队伍开启成功提示
                string inviteTip = DataManager.GetStringLangById(400000747);
                Hero.MyHero.GameServerSession.m_ChatSocialHandler.ShowChatMessage(ChatType.ChatType_System, Hero.MyHero.Name, Hero.MyHero.GangName, Hero.MyHero.Guid, 0, inviteTip, ObjGUID.ObjGUID_NULL, 0);

                //气泡提示
                PromptBoxMgr.Instance.PopPromtpBubblingBox(Hero.MyHero.Name + inviteTip);
            }
            MPEventManager.Instance.AddNewEvent(MPETypes.TEAM_MEMBER_CHANGE, Hero.MyHero.Guid.objUID);

            // 加入队伍成功音效
            AppGame.Instance.PlayAudio("1039_ui_teamsuccess");
        }

        m_members.Clear();  //再缓存1次防止因为m_teamBaseInfo.memberCount仍然是0的情况下数据加不进来

        // For each member, the create data is followed by a state value. The guids must be
        // distinct, because Dictionary.Add throws on a duplicate.
        for (uint i = 0; i < m_memberCount; ++i)
        {
            Character_Info member = new Character_Info();
            TeamCacheAllMemberData memberAlldata = new TeamCacheAllMemberData();
            member.LoadFromCreatePacket(pack);
            m_members.Add(member.guid, member);
            stTeamerInfo ltInfo = new stTeamerInfo();
            pack.Read(out ltInfo.state);
            m_teamerInfo.Add(member.guid, ltInfo);

            memberAlldata.info = member;
            memberAlldata.teamFrom = m_teamInfo.m_flag;
            // An existing cache entry for the guid is kept, so a rejoining member's cached data is
            // not replaced here.
            if (!ServerDataCache.Instance._TeamMemberAlldataList.ContainsKey(member.guid))
            {
                ServerDataCache.Instance._TeamMemberAlldataList.Add(member.guid, memberAlldata);
            }

            // A spouse in the team triggers AddBuff; Remove undoes this with RemoveBuff.
            if (member.guid == Hero.MyHero.MarryInfo.MateGuid)
            {
                Hero.MyHero.AddBuff();
            }

            MPEventManager.Instance.AddNewEvent(MPETypes.TEAM_MEMBER_CHANGE, member.guid.objUID);
        }

        m_memberCount = m_members.Count;

        MPEventManager.Instance.AddNewEvent(MPETypes.TEAM_UPDATE);
    }

    public void SendVoiceChannelToAllMember(int channel)
    {
        Dictionary<ObjGUID, stTeamerInfo>.Enumerator teamMateGuidEnum = m_teamerInfo.GetEnumerator();

        while (teamMateGuidEnum.MoveNext())
        {
            if (teamMateGuidEnum.Current.Key != m_leaderGuid)
            {
            }
        }

    }

    /// <summary>
    /// Applies a delta packet: a combat flag, a bitmask, then only the sections whose bits are set,
    /// in a fixed order (leader, members, info). The leader guid before the update is saved so a
    /// handover can be detected at the end.
    /// </summary>
    public void UpdateTeamByPacket(NetPacket pack)
    {
        pack.Read(out m_bTeamInCombat);

        uint flag;
        pack.Read(out flag);

        ObjGUID guidPrev = m_leaderGuid;

        if ((flag & (uint)UdatePacketFlag.UPF_LEADER) != 0)
        {
            pack.Read(out m_leaderGuid);
            // 队长变更
            MPEventManager.Instance.AddNewEvent(MPETypes.TEAM_CHANGE_LEADER);
        }

        if ((flag & (uint)UdatePacketFlag.UPF_MEMBER) != 0)
        {
            // The existing Character_Info objects are kept so that reused members keep their
            // identity and their previous online state can be compared.
            Dictionary<ObjGUID, Character_Info> oldMembers = new Dictionary<ObjGUID, Character_Info>(m_members, ObjGUID.ObjGUID_NULL);
            m_members.Clear();
            pack.Read(out m_memberCount);
            // Reads at most four member entries. Each entry is a guid, update data, and a
            // wantBeInTeam flag.
            for (uint i = 0; i < Math.Min(m_memberCount, 4); ++i)
            {
                ObjGUID guid = ObjGUID.ObjGUID_NULL;
                pack.Read(out guid);

                Character_Info member = null;
                if (oldMembers.TryGetValue(guid, out member))
                {
                    m_members.Add(guid, member);
                    bool isOnline = member.isOnline;
                    member.LoadFromUpdatePacket(pack);

                    // Example: a member stored as online who arrives offline gets the chat line
                    // built from the first string id, chosen because the old isOnline was true.
                    if (member.isOnline != isOnline)
                    {
                        string str = StringBuilderManager.Format(DataManager.GetStringLangById(isOnline ? 400100074u : 400100075u), member.name);
                        Hero.MyHero.GameServerSession.m_ChatSocialHandler.ShowChatMessage(ChatType.ChatType_System, string.Empty, string.Empty, ObjGUID.ObjGUID_NULL, 0, str, ObjGUID.ObjGUID_NULL,0);
                    }
                }
                else
                {
                    member = new Character_Info();
                    member.LoadFromUpdatePacket(pack);
                    member.guid = guid;
                    m_members.Add(guid, member);
                    // Only members not seen before raise TEAM_MEMBER_CHANGE; reused members do
                    // not.
                    MPEventManager.Instance.AddNewEvent(MPETypes.TEAM_MEMBER_CHANGE, guid.objUID);
                }

                //如果组队有邀请响应就去掉
                ServerDataCache.Instance.RemoveInvitationMemberInfo(guid);

                bool wantBeInTeam = false;
                // The flag is read even when no teamer record exists, so the stream stays aligned
                // for the next entry.
                pack.Read(out wantBeInTeam);
                stTeamerInfo ltInfo;
                if (m_teamerInfo.TryGetValue(guid, out ltInfo))
                {
                    ltInfo.bWantBeInTeam = wantBeInTeam;
                }
            }
        }
        if ((flag & (uint)UdatePacketFlag.UPF_INFO) != 0)
        {
            m_teamInfo.Deserialize(pack);
        }
        // When UPF_INFO is set, the team target guid follows the team info and is pushed to the
        // hero's controller.
        if ((flag & (uint)UdatePacketFlag.UPF_INFO) != 0)
        {
            pack.Read(out m_TargetGuid);
            if (Hero.MyHero != null && Hero.MyHero.Controller != null)
            {
                Hero.MyHero.Controller.SetTeamTarget(m_TargetGuid);
            }
        }

        m_memberCount = m_members.Count;

        MPEventManager.Instance.AddNewEvent(MPETypes.TEAM_UPDATE);

        if (guidPrev != m_leaderGuid)
        {
            // A hero who has just become leader can no longer follow a leader, so the follow flag
            // is cleared.
            if (m_leaderGuid == Hero.MyHero.Guid)
            {
                Hero.MyHero.IsFollowLeader = false;
            }
        }

        // 换队长
        if ( guidPrev != m_leaderGuid && guidPrev != ObjGUID.ObjGUID_NULL && Hero.MyHero != null)
        {
            Character_Info leader = null;
            bool autoFollow = false;
            if (m_members.TryGetValue(m_leaderGuid, out leader))
            {
                string tip = StringBuilderManager.Format(DataManager.GetStringLangById(400000746), leader.name);
                Hero.MyHero.GameServerSession.m_ChatSocialHandler.ShowChatMessage(ChatType.ChatType_System, string.Empty, string.Empty, ObjGUID.ObjGUID_NULL, 0, tip, ObjGUID.ObjGUID_NULL,0);

                if (Hero.MyHero.IsFollowLeader)
                {
                    autoFollow = true;
                }
            }
            else
            {
                // The new leader is missing from m_members only when it is the hero; in that case
                // following ends.
                if (Hero.MyHero.Guid == m_leaderGuid)
                {
                    string tip = StringBuilderManager.Format(DataManager.GetStringLangById(400000746), Hero.MyHero.Name);
                    Hero.MyHero.GameServerSession.m_ChatSocialHandler.ShowChatMessage(ChatType.ChatType_System, string.Empty, string.Empty, ObjGUID.ObjGUID_NULL, 0, tip, ObjGUID.ObjGUID_NULL,0);


                    if (Hero.MyHero.Controller != null)
                        Hero.MyHero.Controller.EndFollowLeader();
                }
            }

            // autoFollow is set only when a member took over and the hero was still flagged as
            // following. It stops pathfinding and auto combat.
            if (autoFollow)
            {
                if (Hero.MyHero.Controller != null && Hero.MyHero.Controller.m_MovementComponent != null)
                {
                    Hero.MyHero.Controller.m_MovementComponent.StopFindWay();
                    Hero.MyHero.Controller.BreakAutoCombat();
                }
            }
        }
    }

    /// <summary>
    /// Adds one joining member and returns false for a guid already present. Both the create data
    /// and the state value are read before the check, so the packet is consumed either way.
    /// </summary>
    public bool LoadMemberByPacket(NetPacket pack)
    {
        Character_Info member = new Character_Info();

        member.LoadFromCreatePacket(pack);
        stTeamerInfo ltInfo = new stTeamerInfo();
        pack.Read(out ltInfo.state);
        if (m_members.ContainsKey(member.guid))
        {
            UnityEngine.Debug.Log( "重复的人加入队伍:" + member.guid.UID);
            return false;
        }
        m_members.Add(member.guid, member);
        m_teamerInfo.Add(member.guid, ltInfo);
        m_memberCount = m_members.Count;

        TeamCacheAllMemberData memberAlldata = new TeamCacheAllMemberData();
        memberAlldata.info = member;
        memberAlldata.teamFrom = m_teamInfo.m_flag;
        if (!ServerDataCache.Instance._TeamMemberAlldataList.ContainsKey(member.guid))
        {
            ServerDataCache.Instance._TeamMemberAlldataList.Add(member.guid, memberAlldata);
        }

        // 加入队伍成功音效
        AppGame.Instance.PlayAudio("1039_ui_teamsuccess");

        string str = member.name + DataManager.GetStringLangById(400000747);
        //提示玩家加入了队伍
        Hero.MyHero.GameServerSession.m_ChatSocialHandler.ShowChatMessage(ChatType.ChatType_System, string.Empty, string.Empty, ObjGUID.ObjGUID_NULL, 0, str, ObjGUID.ObjGUID_NULL,0);

        //弹出气泡通知
        PromptBoxMgr.Instance.PopPromtpBubblingBox(str);

        MPEventManager.Instance.AddNewEvent(MPETypes.TEAM_UPDATE);

        MPEventManager.Instance.AddNewEvent(MPETypes.TEAM_MEMBER_CHANGE, member.guid.objUID);

        // 队伍邀请设置为false
        if (ServerDataCache.Instance.local_teamInvitation.ContainsKey(member.guid))
        {
            ServerDataCache.Instance.local_teamInvitation[member.guid].isInvitation = false;
        }

        if (member.guid == Hero.MyHero.MarryInfo.MateGuid)
        {
            Hero.MyHero.AddBuff();
        }

        return true;
    }
    /// <summary>
    /// A message is shown only for a guid that is present, with a kick or a leave string. Removal,
    /// events and invitation cleanup run for any guid.
    /// </summary>
    public void Remove(ObjGUID objGUID, bool isKick)
    {
        string str = null;
        if (m_members.ContainsKey(objGUID))
        {
            if(isKick)
            {
                str = StringBuilderManager.Format(DataManager.GetStringLangById(16040), m_members[objGUID].name);
            }
            else
            {
                str = StringBuilderManager.Format(DataManager.GetStringLangById(400000748), m_members[objGUID].name);
            }
        }
        if (!string.IsNullOrEmpty(str))
        {
            //聊天文字提示
            Hero.MyHero.GameServerSession.m_ChatSocialHandler.ShowChatMessage(ChatType.ChatType_System, string.Empty, string.Empty, ObjGUID.ObjGUID_NULL, 0, str, ObjGUID.ObjGUID_NULL, 0);

            //弹窗
            PromptBoxMgr.Instance.PopPromtpBubblingBox(str);
        }

        m_teamerInfo.Remove(objGUID);
        m_members.Remove(objGUID);
        m_memberCount = m_members.Count;

        MPEventManager.Instance.AddNewEvent(MPETypes.TEAM_UPDATE);
        MPEventManager.Instance.AddNewEvent(MPETypes.TEAM_MEMBER_CHANGE, objGUID.objUID);

        if (objGUID == Hero.MyHero.MarryInfo.MateGuid)
        {
            Hero.MyHero.RemoveBuff();
        }

        ServerDataCache.Instance.RemoveInvitationMemberInfo(objGUID);
    }

    public void SetTeamerState(ObjGUID objguid, uint state)
    {
        // Unknown guids are ignored.
        if (m_teamerInfo.ContainsKey(objguid))
            m_teamerInfo[objguid].state = state;
    }

    public Character_Info GetTeamerInfo(ObjGUID guid)
    {
        Character_Info characterInfo = null;
        if (m_members.TryGetValue(guid, out characterInfo))
        {
            return characterInfo;
        }
        return null;
    }
    /// <summary>
    /// True when the stored leader guid is the local hero.
    /// </summary>
    public bool IsTeamLeader()
    {
        return m_leaderGuid == Hero.MyHero.Guid;
    }

    // 是不是已经全为同一个帮会
    public bool IsSameGang
    {
        get
        {
            bool sameGang = true;
            foreach (var item in m_members)
            {
                // Compares each member with the hero's gang; an empty team counts as the same
                // gang.
                sameGang = sameGang && item.Value.mGangId == Hero.MyHero.m_gangId;
            }
            return sameGang;
        }
    }

    public bool bIsFull
    {
        get
        {
            // m_members excludes the hero, so a team is full one member below
            // TeamDef.MAX_TEAM_MEMBER.
            return m_memberCount >= (TeamDef.MAX_TEAM_MEMBER - 1);
        }

    }

    /// <summary>
    /// The default argument (an empty guid) means "pick anyone". The method returns true once a
    /// request is sent, not once the server confirms it.
    /// </summary>
    public bool ChangeLeader(ObjGUID guid = new ObjGUID())
    {
        if (guid == m_leaderGuid)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400001143));
            return false;
        }
        if (guid == new ObjGUID() && m_members.Count == 0)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400001143));
            return false;
        }
        Character_Info newLeader = GetTeamerInfo(guid);
        if (newLeader == null)
        {
            // When the requested guid is not a member, the first online member that is not the
            // current leader is chosen, in dictionary enumeration order.
            foreach (var item in m_members.Values)
            {
                if (item.guid != m_leaderGuid && item.isOnline)
                {
                    newLeader = item;
                    break;
                }
            }
        }
        if (newLeader != null)
        {
            Hero.MyHero.GameServerSession.m_TeamHandler.SendAssignLeader(newLeader.guid);
            return true;
        }
        {
            // Reached when no candidate exists; the error is reported as the assignee being
            // offline.
            Hero.MyHero.GameServerSession.m_TeamHandler.HandleError((uint)TeamError.TeamAssignLeaderIsOffline);
        }
        return false;
    }

    // 检查组员是否达到指定等级，nMinLv：最小等级，nMaxLv最大等级
    public bool CheckTeamerLevel(out Character_Info unconformityInfo,uint nMinLv, uint nMaxLv = uint.MaxValue)
    {
        bool result = true;
        unconformityInfo = null;
        Dictionary<ObjGUID, Character_Info>.Enumerator  it = m_members.GetEnumerator();
        while (it.MoveNext())
        {
            if (it.Current.Value.lastLevel >= nMinLv)
            {
                if (it.Current.Value.lastLevel <= nMaxLv)
                    continue;
            }
            unconformityInfo = it.Current.Value;
            result = false;
            break;
        }
        it.Dispose();
        return result;
    }

    // 检查组员vitality是否足够
    public bool CheckTeamervitality(out Character_Info unconformityInfo, uint vitalityPoints)
    {
        bool result = true;
        unconformityInfo = null;
        Dictionary<ObjGUID, Character_Info>.Enumerator it = m_members.GetEnumerator();
        while (it.MoveNext())
        {
            // Fails on the first member whose lastPower is below vitalityPoints.
            if (it.Current.Value.lastPower >= vitalityPoints)
                continue;

            unconformityInfo = it.Current.Value;
            result = false;
            break;
        }
        it.Dispose();
        return result;
    }

    // 我的接口变更为线下计算（城镇界面队伍信息界面和队伍详情界面)
    public int GetCalcLevel()
    {
        int myLevel = Hero.MyHero.Level;
        if (m_members.Count == 0)
        {
            return myLevel;
        }

        // 排除为0的情况
        int levelCalc = 0;
        if (m_members.Count == 1)
        {
            levelCalc = myLevel;
            Dictionary<ObjGUID, Character_Info>.Enumerator it = m_members.GetEnumerator();
            while (it.MoveNext())
            {
                levelCalc = levelCalc + (int) it.Current.Value.lastLevel;
            }
            it.Dispose();
            // Plain average of two levels, rounded down: hero 41 and member 40 give 81 >> 1 = 40.
            levelCalc >>= 1;
        }
        else
        {
            // With two or more members the list holds at least three levels. The comparator sorts
            // them highest first, and it never returns 0, so ties have no fixed order.
            List<int> level = new List<int>();
            level.Add(myLevel);
            Dictionary<ObjGUID, Character_Info>.Enumerator it = m_members.GetEnumerator();
            int i = 1;
            while (it.MoveNext())
            {
                level.Insert(i,(int)it.Current.Value.lastLevel);
                i++;
            }
            it.Dispose();
            level.Sort(delegate(int a, int b)
            {
                return a > b ? -1 : 1;
            });
            int avg = (level[0] + level[1] + level[2]) / 3;
            int partLv = (level[0] + level[1]) >> 1;

            // Picks the first of three candidates that lies within 6 of the top level. Example:
            // 50, 48, 40 gives average 46, and 50 − 46 = 4, so the result is 46. For 60, 50, 40,
            // the average 50 is 10 below the top, while the top-two mean 55 is within 6, so the
            // result is 55. For 70, 50, 40, neither candidate qualifies, so the result is 70.
            if (level[0] - avg < 6)
            {
                levelCalc = avg;
            }
            else if (level[0] - partLv < 6)
            {
                levelCalc = partLv;
            }
            else
            {
                levelCalc = level[0];
            }
        }
        return levelCalc;
    }

    // 比较成员排序规则
    public static int CompareMemberIndex(KeyValuePair<ObjGUID, int> a, KeyValuePair<ObjGUID, int> b)
    {
        if ((b.Value) == (a.Value))
        {
            return a.Key.objUID.CompareTo(b.Key.objUID);
        }

        return b.Value - a.Value;
    }

    // 根据Guid获取成员在队伍里的UI顺序
    public int GetMenberIndexByGuid(ObjGUID guid)
    {
        List<KeyValuePair<ObjGUID, int>> list = new List<KeyValuePair<ObjGUID, int>>();
        foreach (var item in m_members)
        {
            int val = ((item.Value.guid == m_leaderGuid) ? 100 : 0) 
                    + (item.Value.isOnline ? 10 : 0);
            list.Add(new KeyValuePair<ObjGUID, int>(item.Key, val));
        }

        // The hero is compared with the leader by objUID only, while members are compared by full
        // guid.
        list.Add(new KeyValuePair<ObjGUID, int>(Hero.MyHero.Guid, (Hero.MyHero.Guid.objUID == m_leaderGuid.objUID ? 100 : 0) + (10)));

        list.Sort(CompareMemberIndex);

        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i].Key == guid)
                return i;
        }
        return 0;
    }

    public bool bIsAutoJoinInstance
    {
        get
        {
           return GameSetting.Instance.AutoJoinInstance;
        }
        set 
        {
            // Settings are written and saved only when the value actually changes.
            if (value != GameSetting.Instance.AutoJoinInstance)
            {
                GameSetting.Instance.AutoJoinInstance = value;
                GameSetting.Instance.Save();
            }
        }
    }

    private void OnFollowLeader(MessageBox msg)
    {
        Hero.MyHero.Controller.StartFollowLeader();
    }
    public void CheckFollowLeader()
    {
        if (m_leaderGuid != Hero.MyHero.Guid && !Hero.MyHero.IsFollowLeader)
        {
            // Asks a non-leader hero who is not following whether to follow. Both the OK button
            // and the CDButtonData (given 8f) call OnFollowLeader.
            MessageManager.Instance.PopMsgBox(DataManager.GetStringLangById(400001024),
                DataManager.GetCommandName(CommandName.eOK), new Response(OnFollowLeader), DataManager.GetCommandName(CommandName.eCancel), null, null, new CDButtonData(8f, new Response(OnFollowLeader)));
        }
    }
}
