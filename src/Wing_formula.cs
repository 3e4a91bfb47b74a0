using System.Collections.Generic;

/// <summary>
/// A row of the wing compound table: a formula of a category (numbered from 1) and the wing it
/// makes.
/// </summary>
public class Wing_formula
{
    public static Dictionary<uint, Wing_formula> mTemplateList = new Dictionary<uint, Wing_formula>();

    public uint id;
    public uint category;
    /// <summary>Language id of the category's name.</summary>
    public uint categorynameid;
    public uint productwingid1;

    /// <summary>The name of a formula category; empty when no formula has that category.</summary>
    public static string GetCategoryName(uint category)
    {
        foreach (Wing_formula formula in mTemplateList.Values)
        {
            if (formula.category == category)
            {
                return DataManager.GetStringLangById(formula.categorynameid);
            }
        }
        return string.Empty;
    }
}
