/// <summary>
/// Spell value calculation modes numbered 1 to 5, with CAL_NUM at 6 and no member at zero.
/// </summary>
internal enum SpellCalType
{
	CAL_BASE_VALUE = 1,
	CAL_HP_PERCENT,
	CAL_POWER_PERCENT,
	CAL_SPEED_PERCENT,
	CAL_ATT_PERCENT,
	CAL_NUM
}
