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
}
