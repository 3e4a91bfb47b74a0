/*
 * Holds a main type and a sub type for one boss sub-list entry.
 */
using ZalleVik;

public class sngx_BossCommonSubItemData : UIItemData
{
	public uint nMainType;

	public uint nSubType;
}
