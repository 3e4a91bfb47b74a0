/// <summary>
/// Damage types numbered 1 to 5, with SPELL_DMG_TYPE_NUM at 6 and no member at zero.
/// </summary>
internal enum SpellDmgType
{
	SPELL_DMG_TYPE_REAL = 1,
	SPELL_DMG_TYPE_PYHICS,
	SPELL_DMG_TYPE_YAO,
	SPELL_DMG_TYPE_XIAN,
	SPELL_DMG_TYPE_FO,
	SPELL_DMG_TYPE_NUM
}
