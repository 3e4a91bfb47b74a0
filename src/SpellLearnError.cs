/// <summary>
/// Spell learning results from SPELL_LEARN_NULL at 936; SPELL_LEARN_OK is 937, the second value,
/// and SPELL_LEARN_NUM ends the list at 947.
/// </summary>
internal enum SpellLearnError
{
	SPELL_LEARN_NULL = 936,
	SPELL_LEARN_OK,
	SPELL_LEARN_NOT_ENOUGH_MONEY,
	SPELL_LEARN_NOT_ENOUGH_ITEM,
	SPELL_LEARN_NOT_ENOUGH_LEVEL,
	SPELL_LEARN_LEVEL_LIMIT,
	SPELL_LEARN_NOT_ENOUGH_EXP,
	SPELL_LEARN_NOT_GANG,
	SPELL_LEARN_SERVER_LEVEL_LIMIT,
	SPELL_LEARN_CLASS_LIMIT,
	SPELL_LEARN_CAVALIER_LIMIT,
	SPELL_LEARN_NUM
}
