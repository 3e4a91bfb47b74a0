/// <summary>
/// The gang league's packets: its history, a round at a time.
/// </summary>
public class GangLeagueHandler
{
    GameSession m_GameSession;

    public GangLeagueHandler(GameSession gameSession)
    {
        m_GameSession = gameSession;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_GANGLEAGUE_HISTORY_INFO] += HandleGangLeagueHistoryInfo;
    }

    /// <summary>Asks for a round of the history; 0 the latest.</summary>
    public void SendGetGangLeagueHistoryInfo(int nTimes)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_GANGLEAGUE_HISTORY_INFO, 0);
        packet.InitMemory();
        packet.Write(nTimes);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>A round of the history: the number of rounds, this round, its gangs (place, name, score).</summary>
    public void HandleGangLeagueHistoryInfo(NetPacket recvPacket)
    {
        GangLeagueHistoryInfo info = new GangLeagueHistoryInfo();
        uint count;
        recvPacket.Read(out info.nMaxTimes);
        recvPacket.Read(out info.nCurInfoTimes);
        recvPacket.Read(out count);
        for (uint i = 0; i < count; i++)
        {
            GangLeagueHistoryGangInfo gang = new GangLeagueHistoryGangInfo();
            recvPacket.Read(out gang.nRank);
            recvPacket.Read(out gang.strGangName);
            recvPacket.Read(out gang.nScore);
            info.m_listGangInfo.Add(gang);
        }
        MPEventArgs args = new MPEventArgs(MPETypes.GANGLEAGUE_MPE_HISTORY_INFO);
        args.Params.Add(info);
        MPEventManager.Instance.AddNewEvent(args);
    }
}
