using System.Collections.Generic;

/// <summary>
/// A row of the outfit table: an outfit of a class, its colours and what unlocking a colour costs
/// for each rental period. A cost is "colour,item,count;..." (colour numbered from 1), the second
/// cost item of each period in the ...Item2 field; "0" or empty when the period is not offered.
/// </summary>
public class ItemFashion
{
    public static Dictionary<uint, ItemFashion> mTemplateList = new Dictionary<uint, ItemFashion>();

    public uint itemid;
    /// <summary>The class (PlayerClass) that wears it.</summary>
    public uint playerclass;
    public uint iconid;
    public uint nameid;
    public string des;
    /// <summary>The model of each colour.</summary>
    public uint[] colors;
    /// <summary>The swatch of each colour in the UI, a colour tag (RRGGBB).</summary>
    public string[] uiColors;
    public string day7Item1;
    public string day7Item2;
    public string day30Item1;
    public string day30Item2;
    public string foreverItem1;
    public string foreverItem2;

    public static ItemFashion GetEntry(uint id)
    {
        ItemFashion entry;
        return mTemplateList.TryGetValue(id, out entry) ? entry : null;
    }

    /// <summary>The outfits a class wears, by id, in table order.</summary>
    public static Dictionary<uint, ItemFashion> GetEntryByPlayerClass(uint playerClass)
    {
        Dictionary<uint, ItemFashion> entries = new Dictionary<uint, ItemFashion>();
        foreach (ItemFashion entry in mTemplateList.Values)
        {
            if (entry.playerclass == playerClass)
            {
                entries[entry.itemid] = entry;
            }
        }
        return entries;
    }
}
