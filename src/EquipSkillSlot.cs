/// <summary>
/// Pairs a talisman slot id with the equipped skill's index.
/// </summary>
struct EquipSkillSlot
{
    public uint _talismanSlotId;    // 法宝Slot
    public uint _skillIdx;          // 装备技能Idx    
}
