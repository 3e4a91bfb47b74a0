/*
 * Popup describing one horcrux skill: icon, name, description, cooldown and an unlock line.
 * OnReset reads the data and slot index that SetupArg stored and logs an error when no data or
 * spell is found. Marriage-ring skills show the next level's unlock requirement from
 * MarrySkillDef, and other skills show their own unlock level.
 */
using UnityEngine;
using ZalleVik;

public class sdmb_HorcruxesSkillTips : AnimationForm
{
    public UISprite sprIcon = null;
    public UILabel lblName = null;
    public UILabel lblDesc = null;
    public UILabel lblCD = null;
    public UILabel lblUnlock = null;

    private sdmb_HorcruxesSkillItemData mItemData = null;
    private int nIndex = -1;
    public override void SetupArg(FormParamter p)
    {
        base.SetupArg(p);
        mItemData = p.mArg0 as sdmb_HorcruxesSkillItemData;
        nIndex = (int)p.mArg1;
    }

    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_HORCRUXE_SKILL_TIPS;
    }

    protected override void OnReset()
    {
        base.OnReset();
        SpellPrototype mSpellPro = null;
        if (mItemData != null && SpellPrototype.mTemplateList.TryGetValue(mItemData.nSkillId, out mSpellPro))
        {
            DataManager.GetIconPath(mSpellPro.iconId, sprIcon,true);
            lblName.text = mSpellPro.spellName;
            lblDesc.text = mSpellPro.spellDes;
            // The cooldown in milliseconds becomes seconds with two decimals, then trailing zeros
            // and the point are trimmed: 1500 gives '1.5' and 2000 gives '2'.
            lblCD.text = StringBuilderManager.Format(DataManager.GetStringLangById(110011), ((float)mSpellPro.recoveryTime / 1000).ToString("F2").TrimEnd('0').TrimEnd('.'));
            if (mItemData.bIsMarryRing)
            {
                // A locked ring skill keeps this default text with its own unlock level.
                var id = 402001280u;
                if (!mItemData.bIsLock)
                {
                    var nextTips = MarrySkillDef.skillInfos;
                    uint nextLock;
                    // For an unlocked ring skill, the next skill id (nSkillId + 1) is looked up in
                    // this slot index's table. When found, its unlock level is written into the
                    // item data and shown; otherwise id 0 selects the fixed string 9093 instead of
                    // a formatted one.
                    if(nextTips[nIndex].TryGetValue((mItemData.nSkillId + 1),out nextLock))
                    {
                        id = 402001393u;
                        mItemData.nUnlockLevel = nextLock;
                    }
                    else
                    {
                        id = 0;
                    }
                }
                lblUnlock.text = id > 0 ? StringBuilderManager.Format(DataManager.GetStringLangById(id), mItemData.nUnlockLevel) : DataManager.GetStringLangById(9093);
            }
            else
            {
                //解锁条件： {0} 级
                lblUnlock.text = StringBuilderManager.Format(DataManager.GetStringLangById(110012), mItemData.nUnlockLevel);
            }
            
        }
        else
        {
            // Reached when no data was passed or the skill id has no spell template.
            Debug.LogError("配置错误 —— dev");
        }
    }

    // 关闭
    public void OnClickClose()
    {
        SafeClose();
    }
}
