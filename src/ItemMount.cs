using System.Collections.Generic;

/// <summary>
/// A row of the mount table: the mount's name (a language id) and its model.
/// </summary>
public class ItemMount
{
    public static Dictionary<uint, ItemMount> mTemplateList = new Dictionary<uint, ItemMount>();

    public uint id;
    public uint nameid;
    public uint moudleid;
}
