/// <summary>
/// Rounds numbered 2 to 7, from eFirstRound through eSixRound, with no members at 0 or 1.
/// </summary>
public enum Tournament1V1Round
{
	eFirstRound = 2,
	eSecondRound,
	eThreeRound,
	eFourRound,
	eFiveRound,
	eSixRound
}
