/*
 * Shows one material needed for an upgrade, with its icon, quality frame and an owned/needed
 * count. When the player has too few, the slot is dimmed and shows an add marker and overlay. A
 * second click on the slot the grid already has selected jumps to where the item can be obtained.
 */
using UnityEngine;
using ZalleVik;

public class sdmb_HorcruxesConsumeItemSlot : UIItemSlot
{
    public UISprite sprQuality = null;
    public UISprite sprIcon = null;
    public UILabel lblNum = null;
    public GameObject gbAdd = null;
    public UISprite mblack;
    public GameObject gbRed = null;

    private sdmb_HorcruxesConsumeItemData mItemData = null;
    protected override void OnReset()
    {
        base.OnReset();
        mItemData = GetItemData<sdmb_HorcruxesConsumeItemData>();
        if (mItemData != null && mItemData.nItemId > 0)
        {
            ItemPrototype itemMode = DataManager.GetItemPrototype(mItemData.nItemId);
            if (itemMode != null)
            {
                DataManager.GetIconPath(itemMode.iconId, sprIcon, true);
                DataManager.AddQualitySfxToItem(mItemData.nItemId, sprIcon.gameObject, sprIcon, 1);
                sprQuality.spriteName = ItemDef.GetSpriteNameByQuality(itemMode.quality);
                // Enough means owned >= needed. Having 3 of 5 shows '[FF2D2D]3[-] / 5', the add
                // marker and overlay, and icon alpha 0.6. Having 5 of 5 shows white text, full
                // alpha and gbRed.
                bool bIsFull = mItemData.nHaveCount >= mItemData.nNeedCount;
                lblNum.text = StringBuilderManager.FormatStr(bIsFull ? "[FFFFFF]" : "[FF2D2D]", mItemData.nHaveCount.ToString(), "[-] / ", mItemData.nNeedCount.ToString());
                gbAdd.SetActive(!bIsFull);
                mblack.gameObject.SetActive(!bIsFull);
                float nAlpha = 1f;
                if (!bIsFull)
                {
                    nAlpha = 0.6f;
                }
                sprIcon.alpha = nAlpha;
                if (gbRed != null)
                {
                    gbRed.SetActive(bIsFull);
                }
            }
        }
    }

    /// <summary>
    /// Clicking the slot the parent grid already has selected opens the item's source; any other
    /// click is handled as a normal selection.
    /// </summary>
    override public void OnClickItem()
    {
        var grid = GetComponentInParent<UIItemGrid>();
        if (grid !=  null && grid.SelectIndex == nIndex)
        {
            sdmb_JumpSourceTools.GotoJumpSource(sdmb_JumpSourceTools.SOURCE_ITEM, mItemData.nItemId, true);
        }
        else
        {
            base.OnClickItem();
        }
    }
}
