using ZalleVik;

/// <summary>
/// One prize of the draw odds list: the item and its chance.
/// </summary>
public class RatioSlotItemData : UIItemData
{
    public uint itemid;
    public float ratio;
}
