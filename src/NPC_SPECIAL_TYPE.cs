/// <summary>
/// Special marks of an NPC, bits of NpcPrototype.specialFlag.
/// </summary>
public enum NPC_SPECIAL_TYPE : uint
{
    NPC_TYPE_AtMosphere = 0x00000001,
}
