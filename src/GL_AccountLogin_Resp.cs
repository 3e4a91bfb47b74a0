/// <summary>
/// The login server's answer to a successful login.
/// </summary>
public class GL_AccountLogin_Resp
{
    public uint accountID;
    public ulong accountToken;

    public void PacketToStruct(NetPacket packet)
    {
        packet.Read(out accountID);
        packet.Read(out accountToken);
    }
}
