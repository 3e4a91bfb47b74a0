/// <summary>
/// Spell attributes start at FIGHT_ATTRIBUTES.ATT_COUNT, 26, right after the fight attributes.
/// </summary>
public enum FIGHT_SPELL_ATTRIBUTES
{
    ATT_SPELL_BEGIN = FIGHT_ATTRIBUTES.ATT_COUNT,
}
