/// <summary>
/// A notice of the login server (shown before login).
/// </summary>
public class NoticeDef
{
    public string title = string.Empty;
    public string content = string.Empty;

    public void PacketTo(NetPacket packet)
    {
        packet.Read(out title);
        packet.Read(out content);
    }
}
