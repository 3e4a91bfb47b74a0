using System.Collections.Generic;
using ZalleVik;

/// <summary>
/// The wing compound view: its table lists the formulas by category.
/// </summary>
public class sdmb_CompoundView : TableForm
{
    /// <summary>The formula categories whose row shows a red dot.</summary>
    public static List<uint> RedDotDatas = new List<uint>();
}
