using ZalleVik;

/// <summary>
/// A list item of the compound table: one formula under its category row.
/// </summary>
public class sdmb_FormulaCategoryData : UIItemData
{
    public Wing_formula wing_formula;
}
