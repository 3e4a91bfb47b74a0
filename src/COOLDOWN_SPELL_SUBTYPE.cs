/// <summary>
/// What a spell or category cooldown belongs to: a spell, or an item.
/// </summary>
public enum COOLDOWN_SPELL_SUBTYPE
{
    COOLDOWN_SPELL = 0,
    COOLDOWN_ITEM = 1,
    COOLDOWN_SPELL_MAX = 2,
}
