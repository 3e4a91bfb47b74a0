using ZalleVik;

/// <summary>
/// One game server in the login server's list.
/// </summary>
public class ServerItem : UIItemData
{
    public uint gsLogicId;
    public string gsName = string.Empty;
    /// <summary>5: under maintenance, shown only to whitelisted accounts.</summary>
    public uint gsStatus;
    public string gsIp = string.Empty;
    public ushort gsPort;

    public void PacketToStruct(NetPacket packet)
    {
        packet.Read(out gsLogicId);
        packet.Read(out gsName);
        packet.Read(out gsStatus);
        packet.Read(out gsIp);
        packet.Read(out gsPort);
    }
}
