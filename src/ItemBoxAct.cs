using System.Collections.Generic;

/// <summary>
/// The item box of an activity: its icon, the liveness points a join earns and how many joins
/// count, and up to six reward items with their counts.
/// </summary>
public class ItemBoxAct
{
    public static Dictionary<uint, ItemBoxAct> mTemplateList = new Dictionary<uint, ItemBoxAct>();

    public uint id;
    public uint mIconId;
    public uint mLiveness;
    public uint mLivenessCount;
    public uint[] itemid = new uint[6];
    public uint[] itemnum = new uint[6];
}
