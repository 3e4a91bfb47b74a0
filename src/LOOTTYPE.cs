/// <summary>
/// Loot kinds numbered 1 to 4, so a zero value matches no member.
/// </summary>
internal enum LOOTTYPE
    {
        LOOT_CREATURE = 1,
        LOOT_ITEM = 2,
        LOOT_STATICOBJECT = 3,
        LOOT_OBJECT = 4,
    }
