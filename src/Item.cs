/// <summary>
/// An item the hero holds: one piece of a kind of the item table.
/// </summary>
public class Item
{
    private uint mItemId;

    public Item(uint itemId)
    {
        mItemId = itemId;
    }

    /// <summary>The id of its kind in the item table.</summary>
    public uint GetItemId()
    {
        return mItemId;
    }
}
