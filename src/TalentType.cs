/// <summary>
/// Three talent kinds numbered 0 to 2.
/// </summary>
public enum TalentType
{
	TT_TIAN,
	TT_DI,
	TT_REN
}
