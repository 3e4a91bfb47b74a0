/// <summary>
/// A player's look to draw as a model: who (guid), class, body and weapon, and the mount he sits on.
/// </summary>
public class RoleModelData
{
    public ObjGUID guid = ObjGUID.ObjGUID_NULL;
    public uint playerClass;
    public uint body;
    public uint weapon;
    public uint mountId;

    /// <summary>Reads the guid, class, body and weapon in that order.</summary>
    public void SetNetPacket(NetPacket pack)
    {
        pack.Read(out guid);
        pack.Read(out playerClass);
        pack.Read(out body);
        pack.Read(out weapon);
    }
}
