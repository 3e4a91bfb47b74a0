/// <summary>
/// An item the hero holds: one piece of a kind of the item table, in a slot of the hero's item
/// storage.
/// </summary>
public class Item
{
    private uint mItemId;
    private SIDUID mGuid;
    private uint mSlot;
    private uint mCount = 1;

    public Item(uint itemId)
    {
        mItemId = itemId;
    }

    /// <summary>An item as the server reports it: its id, the slot it lies in and the size of its stack.</summary>
    public Item(uint itemId, SIDUID guid, uint slot, uint count)
    {
        mItemId = itemId;
        mGuid = guid;
        mSlot = slot;
        mCount = count;
    }

    /// <summary>The id of its kind in the item table.</summary>
    public uint GetItemId()
    {
        return mItemId;
    }

    public SIDUID GetGuid()
    {
        return mGuid;
    }

    /// <summary>The slot of the item storage it lies in.</summary>
    public uint GetSlot()
    {
        return mSlot;
    }

    /// <summary>How many pieces its stack holds.</summary>
    public uint GetCount()
    {
        return mCount;
    }

    /// <summary>Its kind (an ItemType_Client value) from the item table; 0 for an id the table lacks.</summary>
    public uint GetItemType()
    {
        ItemPrototype proto = ItemPrototype.GetEntry(mItemId);
        return proto == null ? 0 : proto.type;
    }

    public uint GetQuality()
    {
        ItemPrototype proto = ItemPrototype.GetEntry(mItemId);
        return proto == null ? 0 : proto.quality;
    }

    /// <summary>The class (PlayerClass) that may use it; 0 when any class may.</summary>
    public uint GetHeroTypeLimit()
    {
        ItemPrototype proto = ItemPrototype.GetEntry(mItemId);
        return proto == null ? 0 : proto.heroTypeLimit;
    }

    /// <summary>Shows the frame of an item quality on the sprite.</summary>
    public static void GetItemQualityIconSprite(uint quality, UISprite sprite)
    {
        sprite.spriteName = DataManager.GetQualitySpriteName(quality);
    }
}
