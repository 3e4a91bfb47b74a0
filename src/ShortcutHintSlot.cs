/*
 * Renders one shortcut hint entry from its HintSlotData. Flash-sale entries also run a
 * once-per-second timer that shows the remaining sale time. When the sale ends, the timer deletes
 * that shop limit group and asks the scene's ShortcutHint to remove the hint.
 */
using ZalleVik;
using UnityEngine;

public class ShortcutHintSlot : UIItemSlot
{
    public UISprite sprIcon;
    public UISprite sprNameIcon;
    public UILabel lblName;

    public UILabel lblTime;

    private uint flashSaleTime = 0;
    private uint flashSaleGropId = 0;
    private HintType mHintType;

    /// <summary>
    /// Invoked by name through InvokeRepeating, so renaming the method breaks the timer. At the
    /// exact end second the label shows zero remaining, and expiry happens on the next tick.
    /// </summary>
    void UpdataTime()
    {
        if (flashSaleTime < Hero.MyHero.GameServerTime)
        {
            CancelInvoke("UpdataTime");

            if (flashSaleGropId > 0)
            {
                Hero.MyHero.DeleteShopLimitTimeData(flashSaleGropId);
            }

            MainView.Instance.m_ShortcutHint.UpdateCanGetHint(mHintType, true);
        }
        else
        {
            lblTime.text = DataManager.GetRemainTimeByTimeStamp(flashSaleTime - Hero.MyHero.GameServerTime, 1, "D2");
        }
    }

    protected override void OnReset()
    {
        base.OnReset();

        HintSlotData itemData = this.GetItemData<HintSlotData>();
        if (itemData == null)
            return;


        sprIcon.spriteName = itemData.strIcon;
        sprIcon.MakePixelPerfect();

        lblTime.text = string.Empty;
        // Slots are reused, so any timer from a previous entry is stopped before the new data is
        // applied.
        CancelInvoke("UpdataTime");

        mHintType = itemData.mType;
        if (itemData.mType == HintType.flashSale)
        {
            var shopTimes = Hero.MyHero.GetCurShopLimitItems();
            if (shopTimes != null)
            {
                flashSaleGropId = shopTimes[0].shopTimes;
                flashSaleTime = shopTimes[0].endTime;
                if (flashSaleTime > 0)
                {
                    InvokeRepeating("UpdataTime", 0, 1.0f);
                }
            }

            if (sprNameIcon != null)
            {
                sprNameIcon.spriteName = string.Empty;
            }
        }

        if (lblName != null)
        {
            lblName.text = itemData.strName;
        }

        if (sprNameIcon != null)
        {
            sprNameIcon.gameObject.SetActive(false);
        }
    }
}
