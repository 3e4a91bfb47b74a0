/// <summary>
/// Spell color tiers from white at 0 to red at 4, with count equal to 5.
/// </summary>
public enum SpellColor
{
	eWhite,
	eBlue,
	ePurple,
	eOrange,
	eRed,
	count
}
