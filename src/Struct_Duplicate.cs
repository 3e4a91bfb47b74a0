using System.Collections.Generic;

/// <summary>
/// A copy (duplicate) by map id: its time text, the level it needs, its type (0 and 1 alone or
/// led, above that the number of team members online it needs) and the items it rewards.
/// </summary>
public class Struct_Duplicate
{
    public static Dictionary<uint, Struct_Duplicate> mTemplateList = new Dictionary<uint, Struct_Duplicate>();

    public uint id;
    public string time = string.Empty;
    public int levellimit;
    public uint type;
    public uint[] reward_item = new uint[0];
    public uint[] reward_num = new uint[0];
}
