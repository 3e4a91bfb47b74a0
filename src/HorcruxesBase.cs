using System.Collections.Generic;

/// <summary>
/// A row of the relic table: the relic's name, icon and model, its max level, the three consume
/// items with the exp each gives, and its skills with the levels that unlock them. Wedding rings
/// share the table; the relic view lists only the others.
/// </summary>
public class HorcruxesBase
{
    /// <summary>The relics the relic view lists (wedding rings left out).</summary>
    public static Dictionary<uint, HorcruxesBase> mTemplateList = new Dictionary<uint, HorcruxesBase>();
    /// <summary>Every row, wedding rings included.</summary>
    public static Dictionary<uint, HorcruxesBase> mAllTemplateList = new Dictionary<uint, HorcruxesBase>();

    public uint nId;
    public string strName = string.Empty;
    public uint nIconId;
    public uint nModelId;
    public uint nMaxlevel;
    /// <summary>HorcruxesDef.HorcruxesMaxLevelUpItemCount items and the exp one of each gives.</summary>
    public uint[] nConsumeItemIds;
    public uint[] nConsumeItemExps;
    /// <summary>HorcruxesDef.HorcruxesMaxSpellCount skills (0 for none) and their unlock levels.</summary>
    public uint[] nSkillIds;
    public uint[] nUnlockSkillLevels;
    public bool bWeddingRing;

    /// <summary>Takes the rows of the table: all of them, and the relics without the wedding rings.</summary>
    public static void SetTemplates(Dictionary<uint, HorcruxesBase> all)
    {
        mAllTemplateList = all;
        mTemplateList = new Dictionary<uint, HorcruxesBase>();
        foreach (KeyValuePair<uint, HorcruxesBase> row in all)
        {
            if (!row.Value.bWeddingRing)
            {
                mTemplateList.Add(row.Key, row.Value);
            }
        }
    }
}
