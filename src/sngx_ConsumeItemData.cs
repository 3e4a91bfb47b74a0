using ZalleVik;

/// <summary>
/// One row of the material cost panel: the item, how many are needed (and for the extra use), and
/// how many are held where the row is a currency.
/// </summary>
public class sngx_ConsumeItemData : UIItemData
{
    public uint nItemId;
    public uint nNeedCount;
    public uint nHaveCount;
    public uint nExtraCount;
}
