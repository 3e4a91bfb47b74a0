/*
 * Shows one promote method entry: its icon, its localized name and a red dot whose visibility
 * follows the entry's condition node.
 */
using ZalleVik;
using UnityEngine;

public class sngx_PromoteItemSlot : UIItemSlot
{
    public UISprite sprIcon;
    public UILabel lblName;
    public GameObject gbRedDot;

    private PromoteMethod mItemData;
    protected override void OnReset()
    {
        base.OnReset();

        mItemData = this.GetItemData<PromoteMethod>();
        // A slot without PromoteMethod data keeps its previous visuals.
        if (mItemData != null)
        {
            DataManager.GetIconPath(mItemData.nIconId, sprIcon, true);
            lblName.text = DataManager.GetStringLangById(mItemData.nNameId);
            gbRedDot.SetActive(RedDotManager.Instance.CheckNode(mItemData.nCondintion));
        }
    }
}
