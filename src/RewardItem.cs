using ZalleVik;

/// <summary>
/// A reward in a reward list: the item (currencies and exp show as their items), how many, and
/// whether clicking it shows the item's intro.
/// </summary>
public class RewardItem : UIItemData
{
    public uint mItemId;
    public uint mCount;
    public bool mCanShowIntro;
}
