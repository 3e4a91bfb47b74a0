/// <summary>
/// Values are set explicitly and leave gaps: 0, 2 to 4, 7, 10 to 11, 13 to 14, and inside-power
/// kinds 20 to 23.
/// </summary>
internal enum SpellLearnType
{
	eNormalSpell,
	eInsidePowerSpell1 = 20,
	eInsidePowerSpell2,
	eInsidePowerSpell3,
	eInsidePowerSpell4,
	eMakeItem = 2,
	eMakeMedicine,
	eMakeItemDirectly,
	eMakePurification = 7,
	eMainExpSpell = 10,
	eExpSpell,
	eAdditionSpell = 13,
	eCavalierSpell
}
