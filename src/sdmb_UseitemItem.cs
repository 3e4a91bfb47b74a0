/*
 * Defines the row data for the use-item and attribute grids, and the slot that shows one wing
 * use-item. The slot shows how often the item has been used against its cap, the attributes
 * granted so far, and how many of the needed item the bag holds. Clicking the slot sends a use
 * request for that item, and the second button jumps to where the item can be found.
 */
using ZalleVik;
using System.Collections.Generic;
using UnityEngine;

public class Wing_useitemSlot : UIItemData
{
    public Wing_useitem wing_useitem;
    /// <summary>
    /// Times this use-item has been used, copied from m_WingHandler.useItemWing by
    /// sdmb_EquipView.ResetWing.
    /// </summary>
    public uint currentUseNum;
}

public class AttrPairSlot : UIItemData
{
    public uint id;
    public bool isPercent;
    public uint value;
    /// <summary>
    /// Extra text shown beside value, such as the "+N" refine bonus set by sdmb_EquipView; it is
    /// empty when there is none.
    /// </summary>
    public string totalValue = string.Empty;
}

public class sdmb_UseitemItem : UIItemSlot
{
	public UISprite _needItem1;
	public UILabel _needItem1Num;
	public UISprite _needItem1Quality;
	public UILabel _needItem1Name;

	public UISlider num;
	public UILabel numLbl;
	public UIItemGrid attrGrid;
	public GameObject addItem1;
	public GameObject useObj;
	public GameObject redDot;
	
	private Wing_useitemSlot useItemData = null;

	protected override void OnReset()
	{
		base.OnReset();
        useItemData = GetItemData<Wing_useitemSlot>();
		if (useItemData != null)
		{
            if(useItemData.wing_useitem != null)
            {
                if(useItemData.currentUseNum >= useItemData.wing_useitem.maxcount)
                {
                    useObj.SetActive(false);
                }
                else
                {
                    useObj.SetActive(true);
                }
                // The slider fills by uses over cap, so 3 uses of 10 gives 0.3.
                num.value = (float)useItemData.currentUseNum / (float)useItemData.wing_useitem.maxcount;
                numLbl.text = StringBuilderManager.FormatStr(useItemData.currentUseNum.ToString(), "/", useItemData.wing_useitem.maxcount.ToString());

                List<UIItemData> ud = attrGrid.InitDataProvider;

                // Values show the total from all uses so far, and with zero uses the value for a
                // single use is shown. At 20 per use, 3 uses shows 60 and 0 uses shows 20.
                uint actualUseVal = useItemData.currentUseNum == 0 ? 1u : useItemData.currentUseNum;
                for (int i = 0; i < useItemData.wing_useitem.attributetypes.Length; i++)
                {
                    // Entries whose value is 0 are left out of the attribute grid.
                    if (useItemData.wing_useitem.attributevalues[i] != 0)
                    {
                        AttrPairSlot aps = new AttrPairSlot();
                        aps.id = useItemData.wing_useitem.attributetypes[i];
                        aps.value = useItemData.wing_useitem.attributevalues[i] * actualUseVal;
                        ud.Add(aps);
                    }
                }
                attrGrid.DataProvider = ud;

                //添加物品刷新
                uint id = useItemData.wing_useitem.itemid;
                ItemPrototype itemBase = null;
                if (!ItemPrototype.mTemplateList.TryGetValue(id, out itemBase))
                {
                    // Without a prototype for the item, the cost section keeps whatever it last
                    // showed.
                    return;
                }

                DataManager.GetIconPath(itemBase.iconId, _needItem1, true);
                _needItem1.GetComponent<UIButton>().normalSprite = _needItem1.spriteName;
                _needItem1.MakePixelPerfect();
                _needItem1Name.text = DataManager.GetStringLangById(itemBase.nameId);

                ItemStorage bag = Hero.MyHero.GetItemStorage();
                uint cur = bag.GetItemCount(id);
                uint need = useItemData.wing_useitem.itemnumber;
                _needItem1.gameObject.SetActive(true);
                // The held count is red when the bag holds fewer than needed and white otherwise.
                // For example, 2 of 5 shows a red 2 followed by /5.
                bool isNeed = cur < need;
                string colorHead = string.Empty;
                colorHead = isNeed ? "[E54E4E]" : "[FFFFFF]";
                _needItem1Num.text = StringBuilderManager.FormatStr(colorHead, cur.ToString(), "[-]/", need.ToString());
                _needItem1Quality.color = DataManager.GetItemQualityTextColor(itemBase.quality);

                // Below the cap, a shortfall shows the add-item button, while an affordable use
                // shows the red dot. At the cap, both are hidden.
                if (isNeed && useItemData.currentUseNum < useItemData.wing_useitem.maxcount)
                {
                    addItem1.SetActive(true);
                    redDot.SetActive(false);
                }
                else
                {
                    redDot.SetActive(useItemData.currentUseNum < useItemData.wing_useitem.maxcount);
                    addItem1.SetActive(false);
                }
            }
        }
	}

	public override void OnClickItem()
	{
		base.OnClickItem();

        // useItemData is null until OnReset finds data, so clicking an empty slot throws.
        Hero.MyHero.GameServerSession.m_WingHandler.SendWingUseItem(useItemData.wing_useitem.itemid);
    }

    public void OnClickItem1()
    {
        sdmb_JumpSourceTools.GotoJumpSource(sdmb_JumpSourceTools.SOURCE_ITEM, useItemData.wing_useitem.itemid);
    }
}
