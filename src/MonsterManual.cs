using System.Collections.Generic;

/// <summary>
/// A row of the monster manual: a monster's card item, its type and sub type with their names,
/// its quality and max level.
/// </summary>
public class MonsterManual
{
    public static Dictionary<uint, MonsterManual> mTemplateList = new Dictionary<uint, MonsterManual>();

    public uint nId;
    public uint nItemId;
    public uint nMainType;
    public string strMainName = string.Empty;
    public uint nSubType;
    public string strSubName = string.Empty;
    public uint nQuality;
    public uint nMaxlevel;
}
