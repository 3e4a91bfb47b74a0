using System.Collections.Generic;

/// <summary>
/// A treasure target (by activity id): the keys each finish of it awards.
/// </summary>
public class TreasureTarget
{
    public static Dictionary<uint, TreasureTarget> mTemplateList = new Dictionary<uint, TreasureTarget>();

    public uint id;
    public uint mAwordkey;
}
