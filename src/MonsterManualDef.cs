using System.Collections.Generic;

/// <summary>
/// The monster manual's equip slots: a row per slot with the hero level that unlocks it, and the
/// states of an equip candidate.
/// </summary>
public class MonsterManualDef
{
    public enum EquipItemState
    {
        /// <summary>Not collected: cannot be equipped.</summary>
        STATE_NONE,
        STATE_IS_EQUIPED,
        STATE_CAN_EQUIP,
        STATE_CAN_REPLACE,
        /// <summary>A monster of the same type is equipped already.</summary>
        STATE_TYPE_REPEAT,
    }

    public static Dictionary<uint, MonsterManualDef> mTemplateList = new Dictionary<uint, MonsterManualDef>();

    public uint nSlot;
    public uint nUnlockLevel;

    /// <summary>The hero level that unlocks an equip slot; 0 for a slot the table lacks.</summary>
    public static uint GetEquipSlotUnlockData(uint slot)
    {
        MonsterManualDef row;
        return mTemplateList.TryGetValue(slot, out row) ? row.nUnlockLevel : 0;
    }
}
