/// <summary>
/// Spell states numbered 0 to 8, from SPELL_STATE_NULL through SPELL_STATE_COMBO.
/// </summary>
internal enum SpellState
{
	SPELL_STATE_NULL,
	SPELL_STATE_CHANTING,
	SPELL_STATE_CHARGING,
	SPELL_STATE_CASTING,
	SPELL_STATE_GO,
	SPELL_STATE_FINISHED,
	SPELL_STATE_IDLE,
	SPELL_STATE_PRE_FINISH,
	SPELL_STATE_COMBO
}
