/// <summary>
/// The hero's activity records, treasure targets and awards, and resources found, from the game
/// server into ActivityMgr; and when bosses come back, into the hero.
/// </summary>
public class ActivityHandler
{
    public ActivityHandler(GameSession gameSession)
    {
        gameSession._handles[(int)GAME_OPCODE.SMSG_ACTIVITY_RECORDS] += HandleActivityRecords;
        gameSession._handles[(int)GAME_OPCODE.SMSG_TREASURE_TARGET] += HandleTreasureTarget;
        gameSession._handles[(int)GAME_OPCODE.SMSG_TREASURE_AWARD] += HandleTreasureAward;
        gameSession._handles[(int)GAME_OPCODE.SMSG_FIND_RES] += HandleFindRes;
        gameSession._handles[(int)GAME_OPCODE.SMSG_BOSS_REFRESH_TIME] += HandleBossRefreshTime;
    }

    /// <summary>
    /// The hero's activity records: a count, then each one's activity id, enabled flag, joins,
    /// extra joins and the time the record expires (kept by the activity of its group). A record
    /// for an activity not loaded is skipped.
    /// </summary>
    public void HandleActivityRecords(NetPacket recvPacket)
    {
        uint count, actId, joined, extra, expireTs;
        bool enable;
        recvPacket.Read(out count);
        for (uint i = 0; i < count; i++)
        {
            recvPacket.Read(out actId);
            recvPacket.Read(out enable);
            recvPacket.Read(out joined);
            recvPacket.Read(out extra);
            recvPacket.Read(out expireTs);
            foreach (Activity act in ActivityMgr.Instance.AllActivity.Values)
            {
                ActivityEntry entry = act.GetEntryByActId(actId);
                if (entry != null)
                {
                    entry.m_bEnable = enable;
                    entry.mJoinedCount = joined;
                    entry.mExtCount = extra;
                    act.RecordExpireTs = expireTs;
                    break;
                }
            }
        }
    }

    /// <summary>When bosses come back: a count, then each boss's server id, creature id and server time.</summary>
    public void HandleBossRefreshTime(NetPacket recvPacket)
    {
        uint count, sid, creatureId, time;
        recvPacket.Read(out count);
        for (uint i = 0; i < count; i++)
        {
            recvPacket.Read(out sid);
            recvPacket.Read(out creatureId);
            recvPacket.Read(out time);
            Hero.MyHero.m_BossRefreshTime[AudioPrototype.MAKE_UInt64(sid, creatureId)] = time;
        }
    }

    /// <summary>Treasure targets reached: a count, then each one's id and times.</summary>
    public void HandleTreasureTarget(NetPacket recvPacket)
    {
        uint count, id, finishNum;
        recvPacket.Read(out count);
        for (uint i = 0; i < count; i++)
        {
            recvPacket.Read(out id);
            recvPacket.Read(out finishNum);
            ActivityMgr.Instance.UpdateTreasureTargetDic(id, finishNum);
        }
    }

    /// <summary>Treasure awards taken: a count, then each award's id.</summary>
    public void HandleTreasureAward(NetPacket recvPacket)
    {
        uint count, awardId;
        recvPacket.Read(out count);
        for (uint i = 0; i < count; i++)
        {
            recvPacket.Read(out awardId);
            ActivityMgr.Instance.UpdateTreasureAwordDic(awardId);
        }
    }

    /// <summary>Resources found: a count, then each one's activity id, times and extra counts ("a|b|c").</summary>
    public void HandleFindRes(NetPacket recvPacket)
    {
        uint count, actId, findNum;
        string extraCount;
        recvPacket.Read(out count);
        for (uint i = 0; i < count; i++)
        {
            recvPacket.Read(out actId);
            recvPacket.Read(out findNum);
            recvPacket.Read(out extraCount);
            ActivityMgr.Instance.UpdateFindResDic(actId, findNum, extraCount);
        }
    }
}
