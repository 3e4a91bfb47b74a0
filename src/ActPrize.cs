/*
 * Holds one prize entry as UI item data: identifiers, liveness values, icon, description, state,
 * condition and an item box.
 */
using UnityEngine;
using ZalleVik;
public class ActPrize : UIItemData {

	public string mId = string.Empty;
	public uint mItemBoxId = 0;
	public uint mActId = 0;
	public uint mLiveness = 0;
	public uint mIconId = 0;
	public string mDes = string.Empty;
	public uint mLivenessCount = 0;
	public uint mState = 0;
	public uint mConditionValue = 0;
	public ItemBoxDef mItemBox = new ItemBoxDef();
}
