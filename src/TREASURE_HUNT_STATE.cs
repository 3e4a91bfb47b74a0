/// <summary>
/// Treasure hunt phases numbered 0 to 4, from betting not begun to waiting for the next bet.
/// </summary>
public enum TREASURE_HUNT_STATE
{
	BETNOTBEGIN,
	BETONING,
	WAITING_DRAW_A_LOTTERY,
	WAITING_ISSUE_BONUS,
	WAITING_NEXT_BETON
}
