/// <summary>
/// The item requests: asking the server for an item's details.
/// </summary>
public class ItemHandler
{
    GameSession m_GameSession;

    public ItemHandler(GameSession gameSession)
    {
        m_GameSession = gameSession;
    }

    /// <summary>Asks for the details of an item by its guid (the answer opens its introduction).</summary>
    public void SendGetItemInfo(ObjGUID itemGuid)
    {
        NetPacket packet = NetPacket.CreateNetPacket((ushort)GAME_OPCODE.CMSG_ITEM_GET_INFO, 0);
        packet.InitMemory();
        packet.Write(itemGuid);
        m_GameSession.SendPacket(packet);
    }
}
