using System.Collections.Generic;

/// <summary>
/// A row of the wing refine table, by refine count: the item and number one refine to this count
/// costs, the points it gives and the attribute bonus reached at this count.
/// </summary>
public class Wing_refine
{
    public static Dictionary<uint, Wing_refine> mTemplateList = new Dictionary<uint, Wing_refine>();

    public uint refinecount;
    public uint refineitemid;
    public uint refineitemnumber;
    public uint refinepoints;
    /// <summary>The bonus on the wing's attributes in hundredths of a percent (1250 is 12.5%).</summary>
    public uint refineaddtionpercent;
    public uint[] attributetypes;
    public uint[] attributevalues;
}
