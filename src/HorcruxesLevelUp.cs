using System.Collections.Generic;

/// <summary>
/// A row of the relic level table: the exp a relic needs at a level to reach the next, and the
/// combat value and attributes it gives at that level.
/// </summary>
public class HorcruxesLevelUp
{
    public static Dictionary<uint, HorcruxesLevelUp> mTemplateList = new Dictionary<uint, HorcruxesLevelUp>();

    public uint nId;
    public uint nBaseId;
    public uint nLevel;
    public uint nNeedExp;
    public uint nCombatValue;
    /// <summary>HorcruxesDef.HorcruxesMaxAttrCount attributes (value 0 for none).</summary>
    public AttrPair[] arrAttribute;

    /// <summary>The row of a relic at a level; null when the table has none.</summary>
    public static HorcruxesLevelUp GetByBaseIdAndLevel(uint baseId, uint level)
    {
        foreach (HorcruxesLevelUp row in mTemplateList.Values)
        {
            if (row.nBaseId == baseId && row.nLevel == level)
            {
                return row;
            }
        }
        return null;
    }

    /// <summary>The row of the next level; null at the max level.</summary>
    public HorcruxesLevelUp GetNextProto()
    {
        return GetByBaseIdAndLevel(nBaseId, nLevel + 1);
    }
}
