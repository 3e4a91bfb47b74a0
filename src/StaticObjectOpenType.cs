/// <summary>
/// How a static object opens: invalid 0, pick 1, active 2.
/// </summary>
internal enum StaticObjectOpenType
{
	OpenInvalid,
	OpenPick,
	OpenActive
}
