using System.Collections.Generic;

/// <summary>
/// The hero's items by slot: the equipment slots (EquipParts) and, from
/// ePackageFlags.MAIN_PACK_FLAG_BEGIN, the main pack.
/// </summary>
public class ItemStorage
{
    private Dictionary<uint, Item> mItems = new Dictionary<uint, Item>();

    /// <summary>Puts an item the server reports in its slot, in place of what lay there.</summary>
    public void SetItem(Item item)
    {
        mItems[item.GetSlot()] = item;
    }

    /// <summary>Empties a slot.</summary>
    public void RemoveItem(uint slot)
    {
        mItems.Remove(slot);
    }

    /// <summary>The item in a slot, null when the slot is empty.</summary>
    public Item GetItem(uint slot)
    {
        Item item;
        return mItems.TryGetValue(slot, out item) ? item : null;
    }

    /// <summary>The equipment worn in an equipment slot; null when none is, or the id is a pack slot.</summary>
    public Item GetEquipBySlotID(uint slotId)
    {
        if (slotId >= (uint)ePackageFlags.MAIN_PACK_FLAG_BEGIN)
        {
            return null;
        }
        return GetItem(slotId);
    }

    /// <summary>
    /// How many pieces of an item the main pack holds, over all its stacks; bWithEquipped counts the
    /// worn ones too.
    /// </summary>
    public uint GetItemCount(uint itemId, bool bWithEquipped = false)
    {
        uint count = 0;
        foreach (Item item in mItems.Values)
        {
            if (item.GetItemId() == itemId && (bWithEquipped || item.GetSlot() >= (uint)ePackageFlags.MAIN_PACK_FLAG_BEGIN)
                && item.GetSlot() < (uint)ePackageFlags.MAIN_PACK_FLAG_END)
            {
                count += item.GetCount();
            }
        }
        return count;
    }
}
