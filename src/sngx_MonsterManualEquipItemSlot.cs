/*
 * Defines equip-candidate data and the slot that shows it. OnReset draws the monster's icon,
 * quality, name and fighting value and turns on the marker that matches eState, and a click either
 * sends an equip or unequip request or shows a prompt, also chosen by eState.
 */
using UnityEngine;
using ZalleVik;

public class sngx_MonsterEquipItemData : sngx_MonsterItemData
{
    /// <summary>
    /// Passed unchanged as the last argument of both the equip and the unequip request.
    /// </summary>
    public uint nExtValue;

    /// <summary>
    /// Defaults to STATE_NONE, which a click answers with prompt 111025.
    /// </summary>
    public MonsterManualDef.EquipItemState eState = MonsterManualDef.EquipItemState.STATE_NONE;
}

public class sngx_MonsterManualEquipItemSlot : UIItemSlot
{
    public UISprite sprIcon;
    public UISprite sprQuality;
    public UILabel lblName;
    public UILabel lblFighting;
    public GameObject gbEquiped;
    public GameObject gbCanEquipe;
    public GameObject gbReplace;
    public GameObject gbRedDot;

    private sngx_MonsterEquipItemData mItemData;

    protected override void OnReset()
    {
        base.OnReset();

        this.mItemData = this.GetItemData<sngx_MonsterEquipItemData>();
        // Nothing is redrawn when the data or its template is missing, so the slot keeps its
        // previous look.
        if (this.mItemData != null && this.mItemData.mMonsterManual != null)
        {
            MonsterManual mm = this.mItemData.mMonsterManual;
            DataManager.GetItemIconPath(mm.nItemId,this.sprIcon);
            this.sprQuality.spriteName = ItemDef.GetSpriteNameByQuality(mm.nQuality);
            this.lblName.text = mm.strSubName;
            this.lblFighting.text = StringBuilderManager.Format(DataManager.GetStringLangById(111014), this.mItemData.nEquipFighting);
            this.gbEquiped.SetActive(this.mItemData.eState == MonsterManualDef.EquipItemState.STATE_IS_EQUIPED);
            this.gbCanEquipe.SetActive(this.mItemData.eState == MonsterManualDef.EquipItemState.STATE_CAN_EQUIP);
            this.gbReplace.SetActive(this.mItemData.eState == MonsterManualDef.EquipItemState.STATE_CAN_REPLACE);
            // The red dot follows the two states in which a click sends an equip request.
            gbRedDot.SetActive(this.mItemData.eState == MonsterManualDef.EquipItemState.STATE_CAN_EQUIP || this.mItemData.eState == MonsterManualDef.EquipItemState.STATE_CAN_REPLACE);
        }
    }

    public override void OnClickItem()
    {
        switch (this.mItemData.eState)
        {
            case MonsterManualDef.EquipItemState.STATE_IS_EQUIPED:
                {
                    // Unequipping sends false and monster id 0, keeping only nExtValue.
                    Hero.MyHero.GameServerSession.m_ModuleHandler.SendMosterManualEquip(false, 0, this.mItemData.nExtValue);
                }
                break;
            case MonsterManualDef.EquipItemState.STATE_CAN_EQUIP:
            // Equipping and replacing send the same request with this monster's id.
            case MonsterManualDef.EquipItemState.STATE_CAN_REPLACE:
                {
                    Hero.MyHero.GameServerSession.m_ModuleHandler.SendMosterManualEquip(true,this.mItemData.nMonsterId,this.mItemData.nExtValue);
                }
                break;
            case MonsterManualDef.EquipItemState.STATE_TYPE_REPEAT:
                {
                    PromptBoxMgr.Instance.PopPromtpBubblingBoxById(111024);
                }
                break;
            case MonsterManualDef.EquipItemState.STATE_NONE:
                {
                    PromptBoxMgr.Instance.PopPromtpBubblingBoxById(111025);
                }
                break;
            // Any other state does nothing.
            default:
                break;
        }
    }

    public void OnClickShowTips()
    {
        if (this.mItemData != null)
        {
            this.mItemData.ShowTips();
        }
    }
}
