/*
 * Shows one skill icon, dimmed with a lock when locked or with its learned level when unlocked. A
 * click opens the skill tips form with this slot's data and index.
 */
using UnityEngine;
using ZalleVik;

public class sdmb_HorcruxesSkillItemSlot : UIItemSlot
{
    public UISprite sprIcon = null;
    public GameObject gbLock = null;

    public UILabel lblLev = null;

    private sdmb_HorcruxesSkillItemData mItemData = null;
    private SpellPrototype mSpellPro = null;
    protected override void OnReset()
    {
        base.OnReset();
        mItemData = GetItemData<sdmb_HorcruxesSkillItemData>();
        mSpellPro = null;
        // The spell is looked up only for a nonzero skill id.
        if (mItemData != null && mItemData.nSkillId > 0)
        {
            SpellPrototype.mTemplateList.TryGetValue(mItemData.nSkillId,out mSpellPro);
        }
        if (mItemData != null && mSpellPro != null)
        {
            DataManager.GetIconPath(mSpellPro.iconId, sprIcon,true);
            gbLock.SetActive(mItemData.bIsLock);
            float nalpha = 1;
            // Locked skills show at alpha 0.2.
            if (mItemData.bIsLock)
            {
                nalpha = 0.2f;
            }
            sprIcon.alpha = nalpha;
            if(lblLev != null)
            {
                lblLev.gameObject.SetActive(!mItemData.bIsLock);
                Spell_Learn sl = null;
                // The level comes from the Spell_Learn entry with the same skill id, and the label
                // is hidden while the skill is locked.
                if(!mItemData.bIsLock && Spell_Learn.mTemplateList.TryGetValue(mItemData.nSkillId,out sl))
                {
                    lblLev.text = StringBuilderManager.Format("Lv {0}", sl.spellLevel);
                }
            }
        }
    }

    /// <summary>
    /// Passes the item data and the slot index, which the tips form reads as mArg0 and mArg1.
    /// </summary>
    public void OnClickShowTips()
    {
        if (mItemData != null && mSpellPro != null)
        {
            UIMainLayer.Instance.PushForm("sg_HorcruxesSkillTips", new FormParamter(mItemData, nIndex));
        }
    }
}
