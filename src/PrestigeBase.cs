using System.Collections.Generic;

/// <summary>
/// A prestige rank: its name, by id.
/// </summary>
public class PrestigeBase
{
    public static Dictionary<uint, PrestigeBase> mTemplateList = new Dictionary<uint, PrestigeBase>();

    public uint id;
    public string strName;
}
