using System.Collections.Generic;

/// <summary>
/// The lucky wheel: its prizes and the hero's wheel points (info), the stop of a draw (result) and
/// the winners' log. The versions it holds go with the requests, so the server sends only news.
/// </summary>
public class LuckyTurnMgr
{
    public static LuckyTurnMgr mInstance = new LuckyTurnMgr();

    /// <summary>The wheel's round (its prize set) the client has, and the version of its log.</summary>
    public uint nOpacTimes;
    public uint nLogVersion;

    public uint nScore;
    /// <summary>The wheel's prizes by slot: item id and count.</summary>
    public List<KeyValuePair<uint, uint>> mSlots = new List<KeyValuePair<uint, uint>>();
    public uint nResultSlot;
    public List<LotteryWinLog> mLogs = new List<LotteryWinLog>();

    /// <summary>The code (GACHA_ERROR_NONE or an error for a prompt), then the slot the wheel stops on and the points.</summary>
    public void LoadResultFormPacket(NetPacket packet)
    {
        packet.Read(out uint retCode);
        if (retCode != (uint)GachaError.GACHA_ERROR_NONE)
        {
            GameSession.Instance.m_GachaHandler.HandleLuckyTurnError(retCode);
            return;
        }
        packet.Read(out nResultSlot);
        packet.Read(out nScore);
        MPEventManager.Instance.AddNewEvent(MPETypes.LUCKY_TURN_LOG_GET_RESULT);
    }

    /// <summary>The round, the points, then the prizes (count, item id and count each).</summary>
    public void LoadInfoFromPacket(NetPacket packet)
    {
        packet.Read(out nOpacTimes);
        packet.Read(out nScore);
        packet.Read(out uint count);
        mSlots.Clear();
        for (uint i = 0; i < count; i++)
        {
            packet.Read(out uint itemId);
            packet.Read(out uint itemCount);
            mSlots.Add(new KeyValuePair<uint, uint>(itemId, itemCount));
        }
        MPEventManager.Instance.AddNewEvent(MPETypes.LUCKY_TURN_INFO_UDPATE);
    }

    /// <summary>The log version, then the newer lines (count, then each line), put first.</summary>
    public void LoadLogFromPacket(NetPacket packet)
    {
        packet.Read(out nLogVersion);
        packet.Read(out uint count);
        List<LotteryWinLog> lines = new List<LotteryWinLog>();
        for (uint i = 0; i < count; i++)
        {
            LotteryWinLog line = new LotteryWinLog();
            line.Read(packet);
            lines.Add(line);
        }
        mLogs.InsertRange(0, lines);
        MPEventManager.Instance.AddNewEvent(MPETypes.LUCKY_TURN_LOG_UDPATE);
    }
}
