/// <summary>
/// Marriage: the wedding being held and the request to join it.
/// </summary>
public class MarrySysHandle
{
    GameSession m_GameSession;

    public WeddingData mWeddingData = new WeddingData();

    public MarrySysHandle(GameSession gameSession)
    {
        m_GameSession = gameSession;
        m_GameSession._handles[(int)GAME_OPCODE.SMSG_MARRY_WEDDING_INFO] += HandleWeddingInfo;
    }

    /// <summary>The guids of the two who marry.</summary>
    public void HandleWeddingInfo(NetPacket recvPacket)
    {
        recvPacket.Read(out mWeddingData.PlayerGuid);
        recvPacket.Read(out mWeddingData.MateGuid);
    }

    public void SendMarryJoin()
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_MARRY_JOIN, 0);
        packet.InitMemory();
        m_GameSession.SendPacket(packet);
    }
}
