using System.Collections.Generic;

/// <summary>
/// A row of the mount level table: the mount a level unlocks, its order and the attributes it gives.
/// </summary>
public class MountLevelUp
{
    public static Dictionary<uint, MountLevelUp> mTemplateList = new Dictionary<uint, MountLevelUp>();

    public uint nId;
    public uint nUnlockMount;
    public uint nOrder;
    public AttrPair[] arrActivedAttr;

    public static MountLevelUp GetEntry(uint id)
    {
        MountLevelUp row;
        return mTemplateList.TryGetValue(id, out row) ? row : null;
    }
}
