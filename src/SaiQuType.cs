/// <summary>
/// Three categories numbered 1 to 3, so a default zero matches none.
/// </summary>
public enum SaiQuType
{
	XinShouSQ = 1,
	JingRuiSQ,
	DaShiSQ
}
