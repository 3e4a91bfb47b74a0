/// <summary>
/// How a spell is released: click 0, charge 1, double click 2.
/// </summary>
internal enum SpellReleaseType
{
	SRT_CLICK,
	SRT_CHARGE,
	SRT_DOUBLE_CLICK
}
