using ZalleVik;

/// <summary>
/// One item of a reward tier: item id and count.
/// </summary>
public class sngx_RewardItemData : UIItemData
{
    public uint nItemId;
    public uint nCount;
}
