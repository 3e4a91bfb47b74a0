using System.Collections.Generic;
using ZalleVik;

/// <summary>
/// The team's packets: the snapshot, updates, members joining, leaving and their state, errors;
/// and the team's requests.
/// </summary>
public class TeamHandler
{
    GameSession m_GameSession;

    public TeamHandler(GameSession gameSession)
    {
        m_GameSession = gameSession;
        InitHandler();
    }

    public void InitHandler()
    {
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_TEAM_INFO] += HandleTeamInfo;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_TEAM_UPDATE] += HandleTeamUpdate;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_TEAM_MEMBER_ADD] += HandleTeamMemberAdd;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_TEAM_MEMBER_REMOVE] += HandleTeamMemberRemove;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_TEAM_MEMBER_STATE] += HandleTeamMemberState;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_TEAM_ERROR] += HandleTeamError;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_SHIMENJINDI_INFO] += HandleShiMenJinDiInfo;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_SHIMENJINDI_CHALLENGE_RESULT] += HandleShiMenJinDiChallengeResult;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_SHIMENJINDI_WIPEOUT_REWARD] += HandleShiMenJinDiWipeOutReward;
    }

    /// <summary>The whole team: the hero is in a team from now on.</summary>
    public void HandleTeamInfo(NetPacket recvPacket)
    {
        if (m_GameSession.MyHero.m_Team == null)
        {
            m_GameSession.MyHero.m_Team = new Team();
        }
        m_GameSession.MyHero.m_Team.LoadTeamByPacket(recvPacket);
    }

    public void HandleTeamUpdate(NetPacket recvPacket)
    {
        if (m_GameSession.MyHero.m_Team != null)
        {
            m_GameSession.MyHero.m_Team.UpdateTeamByPacket(recvPacket);
        }
    }

    public void HandleTeamMemberAdd(NetPacket recvPacket)
    {
        if (m_GameSession.MyHero.m_Team != null)
        {
            m_GameSession.MyHero.m_Team.LoadMemberByPacket(recvPacket);
        }
    }

    /// <summary>A member left or was kicked; when it is the hero, he has no team any more.</summary>
    public void HandleTeamMemberRemove(NetPacket recvPacket)
    {
        ObjGUID guid;
        bool isKick;
        recvPacket.Read(out guid);
        recvPacket.Read(out isKick);
        Team team = m_GameSession.MyHero.m_Team;
        if (team == null)
        {
            return;
        }
        if (guid == m_GameSession.MyHero.Guid)
        {
            m_GameSession.MyHero.m_Team = null;
            m_GameSession.MyHero.IsFollowLeader = false;
            MPEventManager.Instance.AddNewEvent(MPETypes.QUIT_TEAM);
            return;
        }
        team.Remove(guid, isKick);
    }

    /// <summary>A member's state (TeamDef.TEAMERSTATE), such as ready.</summary>
    public void HandleTeamMemberState(NetPacket recvPacket)
    {
        ObjGUID guid;
        uint state;
        recvPacket.Read(out guid);
        recvPacket.Read(out state);
        if (m_GameSession.MyHero.m_Team != null)
        {
            m_GameSession.MyHero.m_Team.SetTeamerState(guid, state);
            MPEventManager.Instance.AddNewEvent(MPETypes.TEAM_UPDATE);
        }
    }

    public void HandleTeamError(NetPacket recvPacket)
    {
        uint errorCode;
        recvPacket.Read(out errorCode);
        HandleError(errorCode);
    }

    /// <summary>Prompts the text of a team error code (TeamError).</summary>
    public void HandleError(uint errorCode)
    {
        m_GameSession.HandleErrorPromt(errorCode);
    }

    public void SendAssignLeader(ObjGUID guid)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_TEAM_ASSIGN_LEADER, 0);
        packet.InitMemory();
        packet.Write(guid);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>Enters the challenge map of an NPC alone.</summary>
    public void SendOneChallengeMapByNpcId(uint npcId)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_TEAM_ONE_CHALLENGE_MAP, 0);
        packet.InitMemory();
        packet.Write(npcId);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>Enters the challenge map of an NPC with the team.</summary>
    public void SendTeamChallengeMapByNpcId(uint npcId)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_TEAM_TEAM_CHALLENGE_MAP, 0);
        packet.InitMemory();
        packet.Write(npcId);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>Enters the intimacy copy with the friend in the team.</summary>
    public void SendTeamEnterInitmacyCopy()
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_TEAM_ENTER_INTIMACY_COPY, 0);
        packet.InitMemory();
        m_GameSession.SendPacket(packet);
    }

    /// <summary>The hero's ShiMenJinDi challenge, the fields of CShiMenJinDiInfo in order.</summary>
    public void HandleShiMenJinDiInfo(NetPacket recvPacket)
    {
        CShiMenJinDiInfo info = new CShiMenJinDiInfo();
        recvPacket.Read(out info.Guid);
        recvPacket.Read(out info.ChallengeLevel);
        recvPacket.Read(out info.PastRecord);
        recvPacket.Read(out info.ChallengeFailTime);
        recvPacket.Read(out info.WipeOutTime);
        recvPacket.Read(out info.TodayWipeOutTimes);
        recvPacket.Read(out info.WipeOutState);
        recvPacket.Read(out info.WipeOutBeginLevel);
        recvPacket.Read(out info.WipeOutEndLevel);
        m_GameSession.MyHero.m_ShiMenJinDiInfo = info;
        MPEventManager.Instance.AddNewEvent(MPETypes.SMJD_INFO_UPDATE);
    }

    /// <summary>A floor fought: won or not, the exp, currencies and items it gave; shows the result.</summary>
    public void HandleShiMenJinDiChallengeResult(NetPacket recvPacket)
    {
        bool isSuccess;
        uint exp;
        recvPacket.Read(out isSuccess);
        recvPacket.Read(out exp);
        Dictionary<uint, uint> currencyMap = ReadCountMap(recvPacket);
        Dictionary<uint, uint> itemMap = ReadCountMap(recvPacket);
        UIMainLayer.Instance.PushForm("sdmb_SMJDChallengeResult", new FormParamter(isSuccess, exp, currencyMap, itemMap));
    }

    /// <summary>The wipe-out reward was claimed: the exp, currencies and items; shows them.</summary>
    public void HandleShiMenJinDiWipeOutReward(NetPacket recvPacket)
    {
        uint exp;
        recvPacket.Read(out exp);
        Dictionary<uint, uint> currencyMap = ReadCountMap(recvPacket);
        Dictionary<uint, uint> itemMap = ReadCountMap(recvPacket);
        UIMainLayer.Instance.PushForm("sdmb_SMJDGetRewardView", new FormParamter(exp, currencyMap, itemMap));
        MPEventManager.Instance.AddNewEvent(MPETypes.SMJD_GET_WIPEOUTREWARD_SUCCESS);
    }

    /// <summary>A count, then that many (id, count) pairs.</summary>
    private static Dictionary<uint, uint> ReadCountMap(NetPacket recvPacket)
    {
        Dictionary<uint, uint> map = new Dictionary<uint, uint>();
        uint count;
        recvPacket.Read(out count);
        for (uint i = 0; i < count; i++)
        {
            uint id;
            uint num;
            recvPacket.Read(out id);
            recvPacket.Read(out num);
            map[id] = num;
        }
        return map;
    }

    public void SendQueryShiMenJinDiInfo()
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_SHIMENJINDI_QUERY_INFO, 0);
        packet.InitMemory();
        m_GameSession.SendPacket(packet);
    }

    /// <summary>Wipes the floors out up to level.</summary>
    public void SendWipeOutShiMenJinDi(uint level)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_SHIMENJINDI_WIPE_OUT, 0);
        packet.InitMemory();
        packet.Write(level);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>Challenges a floor.</summary>
    public void SendChallengeShiMenJinDi(uint level)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_SHIMENJINDI_CHALLENGE, 0);
        packet.InitMemory();
        packet.Write(level);
        m_GameSession.SendPacket(packet);
    }

    public void SendGetSMJDWipeOutReward()
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_SHIMENJINDI_GET_WIPEOUT_REWARD, 0);
        packet.InitMemory();
        m_GameSession.SendPacket(packet);
    }

    /// <summary>Goes on to the next floor after a won one.</summary>
    public void SendGoOnChallenge()
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_SHIMENJINDI_GO_ON_CHALLENGE, 0);
        packet.InitMemory();
        m_GameSession.SendPacket(packet);
    }
}
