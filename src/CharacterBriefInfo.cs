/// <summary>
/// A character of the account as the character list shows it.
/// </summary>
public class CharacterBriefInfo
{
    public uint serverId;
    public ObjGUID guid;
    public string name = string.Empty;
    public uint level;

    public CharacterBriefInfo(uint serverId)
    {
        this.serverId = serverId;
    }

    public void FromPacket(NetPacket packet)
    {
        packet.Read(out guid);
        packet.Read(out name);
        packet.Read(out level);
    }
}
