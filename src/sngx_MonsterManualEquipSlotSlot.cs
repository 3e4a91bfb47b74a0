/*
 * Shows one equip position in one of three looks chosen by its data: no data means locked, a
 * monster id of 0 means open and empty with an add marker, and any other id shows that monster's
 * icon, quality and +level.
 */
using UnityEngine;
using ZalleVik;

public class sngx_MonsterManualEquipSlotSlot : UIItemSlot
{
    public UISprite sprIcon;
    public UISprite sprQuality;
    public UILabel lblLevel;
    public GameObject gbAdd;
    public GameObject gbLock;
    public GameObject gbRedDot;

    private sngx_MonsterItemData mItemData;

    protected override void OnReset()
    {
        base.OnReset();
        this.mItemData = this.GetItemData<sngx_MonsterItemData>();
        if (this.mItemData == null)
        {
            this.sprIcon.spriteName = null;
            this.sprQuality.spriteName = null;
            this.lblLevel.text = null;
            this.gbAdd.SetActive(false);
            this.gbLock.SetActive(true);
            this.gbRedDot.SetActive(false);
        }
        else if(this.mItemData.nMonsterId == 0)
        {
            this.sprIcon.spriteName = null;
            this.sprQuality.spriteName = null;
            this.lblLevel.text = null;
            this.gbAdd.SetActive(true);
            this.gbLock.SetActive(false);
            // The red dot can show only in this empty state, where it is driven by bRed.
            gbRedDot.SetActive(this.mItemData.bRed);
        }
        else if (this.mItemData.mMonsterManual != null)
        {
            MonsterManual mm = this.mItemData.mMonsterManual;
            DataManager.GetItemIconPath(mm.nItemId, this.sprIcon);
            this.sprQuality.spriteName = ItemDef.GetSpriteNameByQuality(mm.nQuality);
            // A level of 3 shows as +3.
            this.lblLevel.text = StringBuilderManager.Format("+{0}", this.mItemData.nLevel);
            this.gbAdd.SetActive(false);
            this.gbLock.SetActive(false);
            this.gbRedDot.SetActive(false);
        }
    }

    public override void OnClickItem()
    {
        if (this.mItemData != null)
        {
            // Open and filled positions fall through to the base click handling.
            base.OnClickItem();
        }
        else
        {
            // Locked positions skip the base click and instead show the unlock data looked up by
            // this slot's nIndex.
            PromptBoxMgr.Instance.PopPromtpBubblingBox(StringBuilderManager.Format(DataManager.GetStringLangById(402001045), MonsterManualDef.GetEquipSlotUnlockData((uint)this.nIndex)));
        }
    }
}
