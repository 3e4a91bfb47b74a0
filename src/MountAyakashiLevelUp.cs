using System.Collections.Generic;

/// <summary>
/// A row of the mount spirit (ayakashi) level table (id: the mount spirit (ayakashi)'s id and level): the attributes it gives.
/// </summary>
public class MountAyakashiLevelUp
{
    public static Dictionary<uint, MountAyakashiLevelUp> mTemplateList = new Dictionary<uint, MountAyakashiLevelUp>();

    public uint nId;
    public AttrPair[] arrActivedAttr;

    public static MountAyakashiLevelUp GetEntry(uint id)
    {
        MountAyakashiLevelUp row;
        return mTemplateList.TryGetValue(id, out row) ? row : null;
    }
}
