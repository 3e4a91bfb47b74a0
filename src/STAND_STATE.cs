/// <summary>
/// Character posture values: stand 0, sit 1, lie 2, ride 3.
/// </summary>
public enum STAND_STATE
{
	eStandStand,
	eStandSit,
	eStandLie,
	eStandRide
}
