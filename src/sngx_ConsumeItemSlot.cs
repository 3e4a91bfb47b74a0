using UnityEngine;
using ZalleVik;

/// <summary>
/// One row of the material cost panel: the item's icon and "held/needed", red when short.
/// </summary>
public class sngx_ConsumeItemSlot : UIItemSlot
{
    public UISprite sprIcon;
    public UILabel lblCount;
    /// <summary>The effect played when the materials are spent.</summary>
    public GameObject sfxConsume;

    protected override void OnReset()
    {
        base.OnReset();
        sngx_ConsumeItemData data = GetItemData<sngx_ConsumeItemData>();
        if (data == null)
        {
            return;
        }
        DataManager.GetItemIconPath(data.nItemId, sprIcon);
        // A currency row carries what is held; an item row counts the bag.
        uint have = data.nHaveCount != 0 ? data.nHaveCount : Hero.MyHero.GetItemStorage().GetItemCount(data.nItemId);
        lblCount.text = StringBuilderManager.FormatStr(have < data.nNeedCount ? "[FF2D2D]" : string.Empty, have.ToString(), "/", data.nNeedCount.ToString());
    }

    public void ShowSfx()
    {
        sfxConsume.SetActive(false);
        sfxConsume.SetActive(true);
    }

    public void OnClickShowTips()
    {
        sngx_ConsumeItemData data = GetItemData<sngx_ConsumeItemData>();
        if (data != null)
        {
            UIMainLayer.Instance.PushForm("sg_ItemIntroduceForm", new FormParamter(data.nItemId, sdmb_ItemIntroduceForm.ArgType.E_ITEM_ID, sdmb_ItemIntroduceForm.ButtonType.None));
        }
    }
}
