using System.Collections.Generic;

/// <summary>
/// A row of the mount illusion level table (id: the mount illusion's id and level): the attributes it gives.
/// </summary>
public class MountIllusionLevelUp
{
    public static Dictionary<uint, MountIllusionLevelUp> mTemplateList = new Dictionary<uint, MountIllusionLevelUp>();

    public uint nId;
    public AttrPair[] arrActivedAttr;

    public static MountIllusionLevelUp GetEntry(uint id)
    {
        MountIllusionLevelUp row;
        return mTemplateList.TryGetValue(id, out row) ? row : null;
    }
}
