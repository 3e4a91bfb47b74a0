/// <summary>
/// A player's solo status: running 0, leave 1, end 2.
/// </summary>
public enum SoloState
{
	SS_PLAYER_RUNNING,
	SS_PLAYER_LEAVE,
	SS_PLAYER_END
}
