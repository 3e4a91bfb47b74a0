/*
 * Draws one wing icon in the preview grid from a Wing_base; its label is the category name for the
 * slot's index plus one.
 */
using ZalleVik;
using UnityEngine;

public class sdmb_PreviewWingItem : UIItemSlot
{
	public UILabel wingName;
	public UISprite sp;
	public Wing_base wb;

	protected override void OnReset()
	{
		base.OnReset();

		wb = GetItemData<Wing_base>();
		if (wb != null)
		{
			DataManager.GetIconPath(wb.iconid, sp, true);

			wingName.text = Wing_formula.GetCategoryName((uint)(nIndex + 1));
		}
	}
}
