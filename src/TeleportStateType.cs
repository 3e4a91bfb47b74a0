/// <summary>
/// Teleport states numbered 1 to 3, none, start and end, with no member at zero.
/// </summary>
public enum TeleportStateType
{
	TELEPORT_NONE = 1,
	TELEPORT_START,
	TELEPORT_END
}
