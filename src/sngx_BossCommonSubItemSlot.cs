/*
 * Shows a boss sub-list entry, using nSubType as the string id for its text and as the key for its
 * red point, and copies that text into an optional selected-state label.
 */
using ZalleVik;
using UnityEngine;

public class sngx_BossCommonSubItemSlot : UIItemSlot
{
	public UILabel lblText;

	public UISprite redPoint;

	private sngx_BossCommonSubItemData mItemData;

	public UILabel selectLabel;

	protected override void OnReset()
	{
		base.OnReset();
		this.mItemData = base.GetItemData<sngx_BossCommonSubItemData>();
		if (this.mItemData != null)
		{
			this.lblText.text = DataManager.GetStringLangById(this.mItemData.nSubType);
			this.redPoint.gameObject.SetActive(sngx_BossCommonView.HaveRed(this.mItemData.nSubType));
		}
		// This runs even without item data, copying whatever lblText already holds, with one
		// colour code swapped for another.
		if (this.selectLabel != null)
		{
			this.selectLabel.text = this.lblText.text.Replace("E9D6B3", "141414");
		}
	}
}
