using System.Collections.Generic;

/// <summary>
/// A row of the monster manual level table: the cards a monster needs at a level to reach the next.
/// </summary>
public class MonsterManualLevelUp
{
    public static Dictionary<uint, MonsterManualLevelUp> mTemplateList = new Dictionary<uint, MonsterManualLevelUp>();

    public uint nId;
    public uint nMonsterId;
    public uint nLevel;
    public uint nNeedExp;

    /// <summary>The row of a monster at a level; null when the table has none.</summary>
    public static MonsterManualLevelUp GetByMonsterIdAndLevel(uint monsterId, uint level)
    {
        foreach (MonsterManualLevelUp row in mTemplateList.Values)
        {
            if (row.nMonsterId == monsterId && row.nLevel == level)
            {
                return row;
            }
        }
        return null;
    }
}
