using System.Collections.Generic;
using ZalleVik;

/// <summary>
/// The hero's arena: the fight he is queued for or in, its two teams, its clock and its score.
/// </summary>
public class Arena
{
    public ObjGUID arenaGuid;
    public ArenaType arenaType = ArenaType.eArenaCount;
    public ArenaTeamSide arenaTeamSide = ArenaTeamSide.teamInvalid;
    public ArenaMode arenaMode;

    /// <summary>Seconds until the fight starts, and until the dead hero comes back.</summary>
    public float countDown;
    public uint deadCountDown;

    /// <summary>The players of each team side (GladiatorInfo), and each side's score.</summary>
    public List<UIItemData>[] m_ArenaTeam = { new List<UIItemData>(), new List<UIItemData>() };
    public uint[] m_ArenaScore = new uint[(int)ArenaTeamSide.teamCount];

    /// <summary>The side that won the last fight.</summary>
    public ArenaTeamSide winTeamSide = ArenaTeamSide.teamInvalid;

    private BattleGroudState mServerState;

    /// <summary>The fight's state on the server; a change is told to the arena views.</summary>
    public BattleGroudState ArenaServerState
    {
        get
        {
            return mServerState;
        }
        set
        {
            mServerState = value;
            MPEventManager.Instance.AddNewEvent(MPETypes.ARENA_SERVER_STATE);
        }
    }

    /// <summary>Both teams, blue then red: a count, then each player's guid, name and state.</summary>
    public void LoadArenaInfo(NetPacket pack)
    {
        for (int side = 0; side < m_ArenaTeam.Length; side++)
        {
            m_ArenaTeam[side].Clear();
            pack.Read(out uint count);
            for (uint i = 0; i < count; i++)
            {
                GladiatorInfo info = new GladiatorInfo();
                pack.Read(out info.guid);
                pack.Read(out info.name);
                pack.Read(out byte state);
                info.playerState = (ArenaPlayerState)state;
                m_ArenaTeam[side].Add(info);
            }
        }
        MPEventManager.Instance.AddNewEvent(MPETypes.ARENA_WAIT_FORM_UPDATE);
    }

    /// <summary>The player of either team with this guid; null when he is in neither.</summary>
    public GladiatorInfo FindGladiator(ObjGUID guid)
    {
        for (int side = 0; side < m_ArenaTeam.Length; side++)
        {
            foreach (UIItemData data in m_ArenaTeam[side])
            {
                GladiatorInfo info = (GladiatorInfo)data;
                if (info.guid == guid)
                {
                    return info;
                }
            }
        }
        return null;
    }

    /// <summary>The end of a fight: the winning side, then both sides' scores; the fight is finished.</summary>
    public void LoadResult(NetPacket pack)
    {
        pack.Read(out byte winSide);
        winTeamSide = (ArenaTeamSide)winSide;
        for (int side = 0; side < m_ArenaScore.Length; side++)
        {
            pack.Read(out m_ArenaScore[side]);
        }
        ArenaServerState = BattleGroudState.eFinished;
    }
}
