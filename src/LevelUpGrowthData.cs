using System.Collections.Generic;
using ZalleVik;

/// <summary>
/// What the hero gains at a level, shown in the level growth tab of the game guide.
/// </summary>
public class LevelUpGrowthData : UIItemData
{
    public static Dictionary<uint, LevelUpGrowthData> mTemplateList = new Dictionary<uint, LevelUpGrowthData>();

    public uint id;
    public int level;
}
