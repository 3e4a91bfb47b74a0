/// <summary>
/// The escort (biao ju): the reward of the hero's escort, expected and real, and the requests to
/// take an escort and to collect its reward.
/// </summary>
public class BiaoJuHandler
{
    GameSession m_GameSession;

    /// <summary>The escort's kind, the money and exp it promised and those it earned, the revives used.</summary>
    public uint biaoJuId;
    public uint moneyExpect;
    public uint expExpect;
    public uint moneyReal;
    public uint expReal;
    public uint revives;

    public BiaoJuHandler(GameSession gameSession)
    {
        m_GameSession = gameSession;
        InitHandler();
    }

    public void InitHandler()
    {
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_BIAOJU_PRIZE_INFO] += HandleBiaoJuPrizeInfo;
    }

    public void HandleBiaoJuPrizeInfo(NetPacket recvPacket)
    {
        recvPacket.Read(out biaoJuId);
        recvPacket.Read(out moneyExpect);
        recvPacket.Read(out expExpect);
        recvPacket.Read(out moneyReal);
        recvPacket.Read(out expReal);
        recvPacket.Read(out revives);
    }

    public void SendGetBiaoJu()
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_BIAOJU_GET, 0);
        packet.InitMemory();
        m_GameSession.SendPacket(packet);
    }

    public void SendGainPrize()
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_BIAOJU_GAIN_PRIZE, 0);
        packet.InitMemory();
        packet.Write(biaoJuId);
        m_GameSession.SendPacket(packet);
    }
}
