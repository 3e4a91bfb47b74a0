/*
 * Shows one horcrux entry from its template: icon, name and level. In wedding-ring mode it shows a
 * prefixed level and no lock. Level 0 marks the entry locked, and a missing item or template shows
 * a locked empty slot. The template found is kept so OnClickItem can refuse slots without one.
 */
using UnityEngine;
using ZalleVik;

public class sdmb_HorcruxesItemSlot : UIItemSlot
{
    public UISprite sprIcon = null;
    public UILabel lblName = null;
    public UILabel lblLevel = null;
    public GameObject gbLock = null;
    public GameObject gbRed = null;
    public bool isWeddingring = false;

    private sdmb_HorcruxesItemData mItemData = null;
    private HorcruxesBase hb;
    protected override void OnReset()
    {
        base.OnReset();
        mItemData = GetItemData<sdmb_HorcruxesItemData>();
        hb = null;
        if (mItemData != null && HorcruxesBase.mAllTemplateList.TryGetValue(mItemData.nBaseId,out hb))
        {
            sprIcon.gameObject.SetActive(true);
            DataManager.GetIconPath(hb.nIconId, sprIcon, true);
            sprIcon.MakePixelPerfect();
            if (!isWeddingring)
            {
                // Level 0 counts as not yet obtained and shows the lock.
                gbLock.SetActive(mItemData.nLevel == 0);
                lblName.text = hb.strName;
                lblLevel.text = StringBuilderManager.Format(DataManager.GetStringLangById(110001), mItemData.nLevel);
            }
            else
            {
                gbLock.SetActive(false);
                lblLevel.text = StringBuilderManager.FormatStr(DataManager.GetStringLangById(27012), StringBuilderManager.Format(DataManager.GetStringLangById(110001), mItemData.nLevel));
            }
            if (gbRed != null)
            {
                gbRed.SetActive(mItemData.bRed);
            }
        }
        else
        {
            gbLock.SetActive(true);
            sprIcon.gameObject.SetActive(false);
            lblLevel.text = DataManager.GetStringLangById(400000228);
            if (gbRed != null)
            {
                gbRed.SetActive(false);
            }
        }

        // Alpha follows the lock state set above: 0.5 when locked and 1 otherwise.
        if (gbLock.activeSelf)
        {
            sprIcon.alpha = 0.5f;
        }
        else
        {
            sprIcon.alpha = 1f;
        }
    }

    /// <summary>
    /// Without a template, a click shows a prompt bubble and the slot is not selected.
    /// </summary>
    override public void OnClickItem()
    {
        if (hb == null)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000924));
        }
        else
        {
            base.OnClickItem();
        }
    }
}
