/// <summary>
/// A team member as the team shows it: guid, name, online, level, vitality, gang and class.
/// </summary>
public class Character_Info
{
    public ObjGUID guid;
    public string name = string.Empty;
    public bool isOnline;
    public uint lastLevel;
    public uint lastPower;
    public SIDUID mGangId;
    /// <summary>The member's class (PlayerClass).</summary>
    public uint cls;

    /// <summary>A member's full record: guid, name, level, vitality, gang, online, class.</summary>
    public void LoadFromCreatePacket(NetPacket pack)
    {
        pack.Read(out guid);
        pack.Read(out name);
        pack.Read(out lastLevel);
        pack.Read(out lastPower);
        pack.Read(out mGangId);
        pack.Read(out isOnline);
        pack.Read(out cls);
    }

    /// <summary>What changes of a member (the guid comes before it): online, level, vitality.</summary>
    public void LoadFromUpdatePacket(NetPacket pack)
    {
        pack.Read(out isOnline);
        pack.Read(out lastLevel);
        pack.Read(out lastPower);
    }
}
