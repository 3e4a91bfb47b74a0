/*
 * Runs the wing equipment screen, which has three panels: the main view of the equipped wing with
 * refine progress and combined fight power, a preview of every wing template for the hero's class,
 * and a list of use-items. OnOpen collects the class's wing templates and fills the use-item list,
 * and OnReset redraws the refine cost, attributes and model. Button handlers switch panels, send
 * refine, equip and use requests through m_WingHandler, or push other forms. Item, wing-data and
 * wing-load events mark the form dirty, while use-item events only refill the use-item list. The
 * static checks are used to decide red dots without the form being open.
 */
using ZalleVik;
using System.Collections.Generic;
using UnityEngine;

public class sdmb_EquipView : TableForm
{
    /// <summary>
    /// Assigned to the view each time it opens.
    /// </summary>
    public static sdmb_EquipView Instance = null;

    public GameObject mainObj;
    public UIItemGrid attrGrid;
    public UILabel wingName;
    public UILabel aptitudeLbl;
    public UILabel attributeLbl;
    public UIButton btnAttribute;
    public UILabel fightAllNumLbl;

    public GameObject haveWing;
    public UISprite wingIcon;
    public UISprite wingQuality;
    public GameObject notHaveWing;
    public GameObject redPoint;
    public GameObject haveWingLbl;
    public GameObject notHaveWingLbl;

    public UISprite _needItem1;
    public UILabel _needItem1Num;
    public UISprite _needItem1Quality;
    public GameObject addItem1;

    /// <summary>
    /// Rebuilt by GetEquipWing on every ResetAttr. It is null when the wing slot holds no wing, and
    /// OnClickRefineBtn reads it to block refining.
    /// </summary>
    public WingDataServer currentWing;

    public GameObject previewObj;
    public UIItemGrid wingGrid_Preview;
    public UINormal3DModel model_main;
    public UILabel lblmain;
    public UILabel wingName_Preview;
    public UINormal3DModel model_Preview;
    public UILabel lblpreview;
    public UILabel fightAllNumLbl_Preview;
    public UIItemGrid wingAttr_Preview;

    public GameObject wingObj;
    public UIItemGrid wingGrid_wing;
    public UIPanel panel;

    public GameObject gbSfxEqup;
    public GameObject gbNowing;

    public GameObject gbUseItemRedDot;

    /// <summary>
    /// Wing templates whose wingclasslimit equals the hero's base class. The list is rebuilt on
    /// each open and listed by ResetPreview.
    /// </summary>
    public List<Wing_base> curClassAllWing = new List<Wing_base>();

    protected override void Awake()
    {
        base.Awake();
    }

    public override void SetupArg(FormParamter p)
    {
        base.SetupArg(p);
    }

    protected override void OnOpen()
    {
        Instance = this;
        base.OnOpen();

        curClassAllWing.Clear();
        foreach (Wing_base wbase in Wing_base.mTemplateList.Values)
        {
            // A template is kept only on exact equality with the hero's base class.
            if (wbase.wingclasslimit == (int)Hero.MyHero.BaseClass)
                curClassAllWing.Add(wbase);
        }
        // The handler is subscribed here and removed in OnClose, so repeated opening and closing
        // does not stack handlers.
        wingGrid_Preview._OnSelect += OnWingItem;

        mainObj.SetActive(true);
        previewObj.SetActive(false);
        wingObj.SetActive(false);

        // Only the use-item list is filled here. The main panel's refine cost and attributes are
        // drawn by OnReset through ResetAttr.
        ResetWing();
    }

    protected override void OnClose()
    {
        base.OnClose();
        wingGrid_Preview._OnSelect -= OnWingItem;

        model_Preview.ResetModel(0);
        model_main.ResetModel(0);
    }

    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_WING_EQUIPVIEW;
    }

    //选择装备
    public void OnWingItem(UIItemSlot selectItem)
    {
        if (selectItem == null)
        {
            return;
        }
        // The cast expects the preview grid to hold sdmb_PreviewWingItem slots and reads the
        // template that slot drew.
        Wing_base wbase = (selectItem as sdmb_PreviewWingItem).wb;
        wingName_Preview.text = DataManager.GetStringLangById(wbase.wingnameid);

        // position[0] is passed as the UI model id, so the template needs at least one position
        // entry.
        showModel(wbase.modleid, model_Preview, (uint)wbase.position[0]);
        model_Preview.m_loadComplete = NotSetlblpreview;
        model_Preview.m_loadFail = Setlblpreview;

        // Preview fight power sums GetAttribFighting over attribute types that are not 0. For
        // example, types [1, 0, 3] add only entries 0 and 2.
        uint sumVal = 0;
        for (int i = 0; i < wbase.attributetypes.Length; i++)
        {
            if (wbase.attributetypes[i] == 0)
                continue;
            sumVal += Hero.MyHero.GetAttribFighting(wbase.attributetypes[i], wbase.attributevalues[i], 0);
        }
        fightAllNumLbl_Preview.text = sumVal.ToString();
        // Every grid here is filled the same way: take the list from InitDataProvider, add rows,
        // then assign it back to DataProvider.
        List<UIItemData> ud = wingAttr_Preview.InitDataProvider;
        for (int i = 0; i < wbase.attributetypes.Length; i++)
        {
            // Unlike the fight-power sum, a row is listed only when both its type and its value
            // are nonzero.
            if (wbase.attributetypes[i] != 0 && wbase.attributevalues[i] != 0)
            {
                AttrPairSlot aps = new AttrPairSlot();
                aps.id = wbase.attributetypes[i];
                aps.value = wbase.attributevalues[i];
                ud.Add(aps);
            }
        }
        wingAttr_Preview.DataProvider = ud;
    }

    //预览
    void Setlblpreview( GameObject go)
    {
        // On a load failure, both the main and the preview label show the same localized text in
        // place of the model.
        lblmain.text = DataManager.GetStringLangById(402000789);
        lblmain.gameObject.SetActive(true);
        lblpreview.text = DataManager.GetStringLangById(402000789);
        lblpreview.gameObject.SetActive(true);
    }

    /// <summary>
    /// Both fallback labels are hidden on any successful load. Because the main and preview models
    /// share these callbacks, one model loading also hides the other's label.
    /// </summary>
    void NotSetlblpreview(GameObject go)
    {
        lblmain.gameObject.SetActive(false);
        lblpreview.gameObject.SetActive(false);
    }

    //3D模型设置
    void showModel(uint modelId, UINormal3DModel model, uint uiModelId)
    {
        // A null model is skipped. A hidden model is activated first, then reloaded with the new
        // model id, and both load callbacks are set.
        if (model != null)
        {
            if (!model.gameObject.activeSelf)
                model.gameObject.SetActive(true);
            model.ResetModel(modelId, 0, uiModelId);
            model.m_loadComplete = NotSetlblpreview;
            model.m_loadFail = Setlblpreview;
        }
    }

    protected override void OnReset()
    {
        base.OnReset();

        // ResetAttr runs before ResetWing, and ResetAttr itself first redraws the refine cost
        // through ResetItem.
        ResetAttr();
        ResetWing();
    }

    public void ResetItem()
    {
        Wing_refine wf = null;
        // Shows the cost of the next refine (refineCounts + 1). If no template exists for that
        // count, the current level's cost is shown instead. If neither exists, the cost section is
        // left as it was.
        if(Wing_refine.mTemplateList.TryGetValue(Hero.MyHero.GameServerSession.m_WingHandler.refineCounts + 1, out wf) == false)
        {
            if(Wing_refine.mTemplateList.TryGetValue(Hero.MyHero.GameServerSession.m_WingHandler.refineCounts, out wf) == false)
            {
                return;
            }
        }

        uint id = wf.refineitemid;
        ItemPrototype itemBase = null;
        if (!ItemPrototype.mTemplateList.TryGetValue(id, out itemBase))
        {
            return;
        }

        DataManager.GetIconPath(itemBase.iconId, _needItem1, true);
        // The button's normal sprite is copied from the icon, so its idle state shows the same
        // item icon.
        _needItem1.GetComponent<UIButton>().normalSprite = _needItem1.spriteName;

        ItemStorage bag = Hero.MyHero.GetItemStorage();
        uint cur = bag.GetItemCount(id);
        uint need = wf.refineitemnumber;
        _needItem1.gameObject.SetActive(true);
        bool isNeed = cur < need;
        // The held count is green when enough and red when short. For example, holding 3 of 5
        // needed renders a red 3 followed by /5.
        _needItem1Num.text = StringBuilderManager.Format("[{0}]{1}[-]/{2}", isNeed ? "FF2D2D" : "5CFF64", cur, need);
        if (isNeed)
        {
            addItem1.SetActive(true);
        }
        else
            addItem1.SetActive(false);

        _needItem1Quality.color = DataManager.GetItemQualityTextColor(itemBase.quality);
    }

    //当前翅膀精炼属性
    public void ResetAttr()
    {
        ResetItem();

        currentWing = GetEquipWing();
        Wing_refine infoCur = null;
        if (Wing_refine.mTemplateList.TryGetValue(Hero.MyHero.GameServerSession.m_WingHandler.refineCounts, out infoCur))
        {
            //精炼
            uint sumNow = Hero.MyHero.GameServerSession.m_WingHandler.refineCounts * infoCur.refinepoints;
            // Refine points are refineCounts times the current level's refinepoints, shown against
            // refineLimit. For example, 4 refines at 25 points shows 100/refineLimit.
            aptitudeLbl.text = StringBuilderManager.Format("[3EFF00FF]{0}[-]/{1}", sumNow, Hero.MyHero.GameServerSession.m_WingHandler.refineLimit);

            uint all_capacity = 0;
            for (int i = 0; i < infoCur.attributetypes.Length; i++)
            {
                all_capacity += Hero.MyHero.GetAttribFighting(infoCur.attributetypes[i], infoCur.attributevalues[i], 0);
            }

            if (currentWing != null && currentWing.wing_base != null)
            {
                for (int i = 0; i < currentWing.wing_base.attributetypes.Length; i++)
                {
                    all_capacity += Hero.MyHero.GetAttribFighting(currentWing.wing_base.attributetypes[i], currentWing.wing_base.attributevalues[i], 0);
                }
            }
            // refineaddtionpercent is read in hundredths of a percent, so 250 shows 2.5%.
            attributeLbl.text = (float)infoCur.refineaddtionpercent / 100 + "%";
        }
        else
        {
            //精炼
            aptitudeLbl.text = StringBuilderManager.Format("[3EFF00FF]0[-] / {0}", Hero.MyHero.GameServerSession.m_WingHandler.refineLimit);
            attributeLbl.text = "0%";
        }

        // The use-item red dot is refreshed every time the attributes are redrawn.
        gbUseItemRedDot.SetActive(CheckUseItemRedDot());

        //穿戴翅膀
        if (currentWing == null || currentWing.wing_base == null)
        {
            // With no equipped wing, or a wing without a template, fight power shows 0. The red
            // point shows when the bag holds a wing this class can equip.
            fightAllNumLbl.text = "0";

            haveWingLbl.SetActive(false);
            notHaveWingLbl.SetActive(true);

            haveWing.SetActive(false);
            notHaveWing.SetActive(true);
            List<UIItemData> wings = GetNotEquipWing();
            if (wings != null && wings.Count > 0)
            {
                redPoint.SetActive(true);
            }
            else
            {
                redPoint.SetActive(false);
            }
            model_main.gameObject.SetActive(false);
            wingName.text = string.Empty;

            gbNowing.SetActive(true);
            gbSfxEqup.SetActive(false);
        }
        else
        {
            gbNowing.SetActive(false);
            gbSfxEqup.SetActive(true);

            // Fight power adds the equipped wing's attributes to the current refine level's
            // attributes, skipping type 0 in both.
            uint sumVal = 0;
            for (int i = 0; i < currentWing.wing_base.attributetypes.Length; i++)
            {
                if (currentWing.wing_base.attributetypes[i] == 0)
                    continue;
                sumVal += Hero.MyHero.GetAttribFighting(currentWing.wing_base.attributetypes[i], currentWing.wing_base.attributevalues[i], 0);
            }

            if(infoCur != null)
            {
                for (int i = 0; i < infoCur.attributetypes.Length; i++)
                {
                    if (infoCur.attributetypes[i] == 0)
                        continue;
                    sumVal += Hero.MyHero.GetAttribFighting(infoCur.attributetypes[i], infoCur.attributevalues[i], 0);
                }
            }

            fightAllNumLbl.text = sumVal.ToString();

            haveWingLbl.SetActive(true);
            notHaveWingLbl.SetActive(false);

            DataManager.GetIconPath(currentWing.wing_base.iconid, wingIcon, true);
            Item.GetItemQualityIconSprite(currentWing.quality, wingQuality);

            // Each row shows the wing's base value. When the refine level has the same attribute
            // type, its value is added as a "+N" bonus: attack 100 with refine attack 20 shows 100
            // and +20. Only the first matching refine entry is used.
            List<UIItemData> ud = attrGrid.InitDataProvider;
            for (int i = 0; i < currentWing.wing_base.attributetypes.Length; i++)
            {
                if (currentWing.wing_base.attributetypes[i] != 0 && currentWing.wing_base.attributevalues[i] != 0)
                {
                    AttrPairSlot aps = new AttrPairSlot();
                    aps.id = currentWing.wing_base.attributetypes[i];
                    aps.value = currentWing.wing_base.attributevalues[i];
                    if (infoCur != null)
                    {
                        for (int j = 0; j < infoCur.attributetypes.Length; j++)
                            if (aps.id == infoCur.attributetypes[j])
                            {
                                aps.totalValue = "+" + infoCur.attributevalues[j];
                                break;
                            }
                    }
                    ud.Add(aps);
                }
            }
            attrGrid.DataProvider = ud;

            haveWing.SetActive(true);
            notHaveWing.SetActive(false);
            //3d模型设置
            model_main.gameObject.SetActive(true);
            // The main model gets the same load callbacks as the preview, so a failure shows the
            // fallback text in both labels.
            showModel(currentWing.wing_base.modleid, model_main, (uint)currentWing.wing_base.position[0]);

            wingName.text = DataManager.GetStringLangById(currentWing.wing_base.wingnameid);
        }
    }

    //装备翅膀
    public WingDataServer GetEquipWing()
    {
        // Builds a WingDataServer from the item in the wing equipment slot. It returns null if
        // that slot is empty or holds a non-wing item. wing_base stays null when no template
        // matches the item id.
        ItemStorage bag = Hero.MyHero.GetItemStorage();
        Item item = bag.GetEquipBySlotID((uint)EquipParts.EQUIP_WING_SLOT);
        if (item != null)
        {
            if (item.GetItemType() == (uint)ItemType_Client.ITEM_WING)
            {
                WingDataServer wds = new WingDataServer();
                wds.guid = item.GetGuid().UID;
                wds.gsid = item.GetGuid().SID;
                wds.playerId = item.GetItemId();
                wds.wingId = item.GetItemId();
                wds.slotId = item.GetSlot();
                wds.isEquiped = 1;
                wds.expiresTime = 0;
                wds.item = item;
                Wing_base wf = null;
                if (Wing_base.mTemplateList.TryGetValue(wds.wingId, out wf))
                {
                    wds.wing_base = wf;
                }
                wds.quality = item.GetQuality();
                return wds;
            }
        }
        return null;
    }

    //预览翅膀
    public void ResetPreview()
    {
        // Lists every template in curClassAllWing, scrolls the grid to the start and selects slot
        // 0.
        List<UIItemData> ud = wingGrid_Preview.InitDataProvider;
        for (int i = 0; i < curClassAllWing.Count; i++)
        {
            ud.Add(curClassAllWing[i]);
        }
        wingGrid_Preview.DataProvider = ud;
        wingGrid_Preview.AutoScrollWithContraint(0, 0);
        wingGrid_Preview.SelectItemSlot<sdmb_PreviewWingItem>(0);
    }

    //穿装备
    public void ResetWing()
    {
        // Adds one Wing_useitemSlot for each entry in m_WingHandler.useItemWing, carrying that
        // entry's used count. It also runs on WING_USEITEM events so the counts stay current.
        List<UIItemData> ud = wingGrid_wing.InitDataProvider;
        for (int i = 0; i < Hero.MyHero.GameServerSession.m_WingHandler.useItemWing.Count; i++)
        {
            Wing_useitemSlot wus = new Wing_useitemSlot();
            wus.currentUseNum = Hero.MyHero.GameServerSession.m_WingHandler.useItemWing[i].useItemNum;
            wus.wing_useitem = Hero.MyHero.GameServerSession.m_WingHandler.useItemWing[i].wing_useitem;
            ud.Add(wus);
        }
        wingGrid_wing.DataProvider = ud;
    }
    
    /// <summary>
    /// 是否开启属性红点
    /// </summary>
    /// <returns></returns>
    public static bool CheckUseItemRedDot()
    {
        // Returns true at the first use-item that is below its maxcount and whose item the bag
        // holds at least itemnumber of. Entries whose item has no prototype are skipped.
        ItemStorage bag = Hero.MyHero.GetItemStorage();
        for (int i = 0; i < Hero.MyHero.GameServerSession.m_WingHandler.useItemWing.Count; i++)
        {
            if (Hero.MyHero.GameServerSession.m_WingHandler.useItemWing[i].useItemNum < Hero.MyHero.GameServerSession.m_WingHandler.useItemWing[i].wing_useitem.maxcount)
            {
                uint id = Hero.MyHero.GameServerSession.m_WingHandler.useItemWing[i].wing_useitem.itemid;
                ItemPrototype itemBase = null;
                if (!ItemPrototype.mTemplateList.TryGetValue(id, out itemBase))
                {
                    continue;
                }
                uint cur = bag.GetItemCount(id);
                uint need = Hero.MyHero.GameServerSession.m_WingHandler.useItemWing[i].wing_useitem.itemnumber;
                if (cur >= need)
                {
                    return true;
                }
            }
        }
        return false;
    }

    //是否开启翅膀大红点
    public static bool CheckRedDot()
    {
        // A locked Purify feature hides the dot entirely. Otherwise the dot shows when the main
        // pack holds a wing usable by this class with a higher winglevel than the equipped one, or
        // when a use-item can be used. For example, equipped level 3 and a bag wing at level 5
        // gives true.
        if (Hero.MyHero.ClickCheckIsLocked((int)eLockFeatureType.Purify, false))
            return false;

        ItemStorage bag = Hero.MyHero.GetItemStorage();
        // Stays 0 when nothing or no known wing is equipped, so any bag wing with a level above 0
        // counts.
        uint curLevel = 0;
        Item equip = bag.GetEquipBySlotID((uint)EquipParts.EQUIP_WING_SLOT);

        if (equip != null)
        {          
            if (equip.GetItemType() == (uint)ItemType_Client.ITEM_WING)
            {              
                Wing_base wf = null;
                if (Wing_base.mTemplateList.TryGetValue(equip.GetItemId(), out wf))
                {
                    curLevel = wf.winglevel;
                }
            }
        }

        // Scans slots from MAIN_PACK_FLAG_BEGIN up to, but not including, MAIN_PACK_FLAG_END. A
        // hero-type limit of 0 passes the class filter for every class.
        for (uint i = (uint)ePackageFlags.MAIN_PACK_FLAG_BEGIN; i < (uint)ePackageFlags.MAIN_PACK_FLAG_END; i++)
        {
            Item item = bag.GetItem(i);
            if (item == null)
            {
                continue;
            }
            if (item.GetItemType() != (uint)ItemType_Client.ITEM_WING)
            {
                continue;
            }
            if (item.GetHeroTypeLimit() != 0)
            {
                if (item.GetHeroTypeLimit() != (uint)Hero.MyHero.BaseClass)
                    continue;
            }
            Wing_base wf = null;
            if (Wing_base.mTemplateList.TryGetValue(item.GetItemId(), out wf))
            {
                if (wf.winglevel > curLevel)
                {
                    return true;
                }
            }
        }
     
        return CheckUseItemRedDot();
    }

    //跳转
    public void OnShowItem1()
    {
        sdmb_JumpSourceTools.GotoJumpSource(sdmb_JumpSourceTools.SOURCE_ITEM, 0);
    }

    //加载预览
    public void OnClickPreviewBtn()
    {
        // The main panel is hidden while previewing, and the preview grid is refilled on every
        // open.
        previewObj.SetActive(true);
        mainObj.SetActive(false);

        ResetPreview();
    }

    //关闭预览
    public void OnClickPreviewCloseBtn()
    {
        previewObj.SetActive(false);
        mainObj.SetActive(true);
    }

    //加载翅膀
    public void OnClickWingBtn()
    {
        wingObj.SetActive(true);
        // The list is refilled before it is shown, then scrolled back to the start.
        ResetWing();

        wingGrid_wing.AutoScrollWithContraint(0, 0);
    }

    //关闭翅膀
    public void OnClickWingCloseBtn()
    {
        wingObj.SetActive(false);
    }

    //精炼翅膀
    public void OnClickRefineBtn()
    {
        // currentWing comes from the last ResetAttr. Refining is refused with a prompt when no
        // wing is equipped, when no template exists for the next count, or when refineCounts has
        // reached refineLimit.
        if(currentWing == null)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox("没有装备翅膀,不能精炼！", true);
            return;
        }

        Wing_refine wf = null;
        if (Wing_refine.mTemplateList.TryGetValue(Hero.MyHero.GameServerSession.m_WingHandler.refineCounts + 1, out wf) == false)
        {
            //到达精炼上限
            PromptBoxMgr.Instance.PopPromtpBubblingBox("精炼超过上限！", true);
            return;
        }
        else
        {
            if(Hero.MyHero.GameServerSession.m_WingHandler.refineCounts >= Hero.MyHero.GameServerSession.m_WingHandler.refineLimit)
            {
                //到达精炼上限
                PromptBoxMgr.Instance.PopPromtpBubblingBox("精炼超过上限！", true);
                return;
            }
        }

        uint id = wf.refineitemid;
        ItemPrototype itemBase = null;
        // A missing prototype for the cost item returns without any prompt.
        if (!ItemPrototype.mTemplateList.TryGetValue(id, out itemBase))
        {
            return;
        }

        ItemStorage bag = Hero.MyHero.GetItemStorage();
        uint cur = bag.GetItemCount(id);
        uint need = wf.refineitemnumber;
        // Holding 5 of a needed 5 sends the refine request, while holding 4 shows the shortage
        // prompt.
        if(cur >= need)
        {
            //发送协议
            Hero.MyHero.GameServerSession.m_WingHandler.SendRefine();
            return;
        }
        else
        {
            //物品不足提示
            PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400001216), true);
        }
    }

    //翅膀重炼
    public void OnClickCompound()
    {
        MPEventManager.Instance.AddNewEvent(MPETypes.LOTTERY_OPEN_COMPOUNDVIEW);
    }

    //翅膀商店
    public void OnClickShop()
    {
        // Returns without opening the store while the VIP feature is locked.
        if (Hero.MyHero.ClickCheckIsLocked((int)eLockFeatureType.VIP, true))
            return;

        UIMainLayer.Instance.PushForm("sg_StoreTableForm", new FormParamter(FUNC_FORM_ARG.SHOW_CASHSTORE));
    }

    //候选翅膀
    public void OnClickShowWing()
    {
        if (sdm_SelectView.Instance != null)
        {
            // Opens the shared select view with the equippable bag wings at this panel's depth.
            // callFun receives the pick.
            sdm_SelectView.Instance.SetItem(SelectViewType.WingView, GetNotEquipWing(), callFun, panel.depth);
        }
    }

    //关闭装备中翅膀
    public void OnClickCloseWing()
    {
        // Opens the item introduce form for the equipped wing's item. Nothing happens when no wing
        // is equipped.
        WingDataServer wds = GetEquipWing();
        if (wds != null)
        {
            if (wds.item != null)
            {
                UIMainLayer.Instance.PushForm("sg_ItemIntroduceForm", new FormParamter(wds.item, sdmb_ItemIntroduceForm.ArgType.E_WING_ID));
            }
        }
    }

    //点击物品
    public void OnClickItem1()
    {
        // Uses the same next-or-current refine level choice as ResetItem, so the jump targets the
        // item shown in the cost slot.
        Wing_refine wf = null;
        if (Wing_refine.mTemplateList.TryGetValue(Hero.MyHero.GameServerSession.m_WingHandler.refineCounts + 1, out wf) == false)
        {
            if (Wing_refine.mTemplateList.TryGetValue(Hero.MyHero.GameServerSession.m_WingHandler.refineCounts, out wf) == false)
            {
                return;
            }
        }
        sdmb_JumpSourceTools.GotoJumpSource(sdmb_JumpSourceTools.SOURCE_ITEM, wf.refineitemid);
    }

    //选择翅膀
    public void OnClickItem2()
    {
        sdm_SelectView.Instance.SetItem(SelectViewType.WingView, GetNotEquipWing(), callFun, panel.depth);
    }

    //选择翅膀回调
    public void callFun(UIItemData obj)
    {
        // Equipping sends the bag slot of the picked wing. Picks that are not WingDataServer are
        // ignored.
        WingDataServer wds = obj as WingDataServer;
        if(wds != null)
        {
            Hero.MyHero.GameServerSession.m_WingHandler.SendWingEquip(wds.slotId);
        }
    }

    //从背包中获取能用装备中的翅膀
    public List<UIItemData> GetNotEquipWing()
    {
        // Builds one WingDataServer per main-pack wing usable by this class, each marked as not
        // equipped. The list is then sorted by SortWing.
        List<UIItemData> wings = new List<UIItemData>();
        ItemStorage bag = Hero.MyHero.GetItemStorage();
        for (uint i = (uint)ePackageFlags.MAIN_PACK_FLAG_BEGIN; i < (uint)ePackageFlags.MAIN_PACK_FLAG_END; i++)
        {
            Item item = bag.GetItem(i);
            if (item == null)
            {
                continue;
            }
            if (item.GetItemType() != (uint)ItemType_Client.ITEM_WING)
            {
                continue;
            }
            if (item.GetHeroTypeLimit() != 0)
            {
                if (item.GetHeroTypeLimit() != (uint)Hero.MyHero.BaseClass)
                    continue;
            }

            WingDataServer wds = new WingDataServer();
            wds.guid = item.GetGuid().UID;
            wds.gsid = item.GetGuid().SID;
            wds.playerId = item.GetItemId();
            wds.wingId = item.GetItemId();
            wds.slotId = item.GetSlot();
            wds.isEquiped = 0;
            wds.expiresTime = 0;
            Wing_base wf = null;
            if (Wing_base.mTemplateList.TryGetValue(wds.wingId, out wf))
            {
                wds.wing_base = wf;
            }
            wds.quality = item.GetQuality();
            wings.Add(wds);
        }
        wings.Sort(SortWing);
        return wings;
    }

    /// <summary>
    /// A wing without a template (no wing_base) sorts after those with one.
    /// </summary>
    int SortWing(UIItemData x, UIItemData y)
    {
        if (((WingDataServer)x).wing_base == null)
            return ((WingDataServer)y).wing_base == null ? 0 : 1;
        else if (((WingDataServer)y).wing_base == null)
            return -1;
        else if (((WingDataServer)x).wing_base.winglevel < ((WingDataServer)y).wing_base.winglevel)
            return 1;
        else if (((WingDataServer)x).wing_base.winglevel > ((WingDataServer)y).wing_base.winglevel)
            return -1;
        else
            return 0;
    }

    protected override void OnMPEventHandler(MPEventArgs args)
    {
        // Events are ignored while the form's object is inactive. Item and equipment changes call
        // Dirty(false), while full wing data and wing load call Dirty(true). Use-item changes only
        // refill the use-item list.
        if (!gameObject.activeSelf)
            return;
        base.OnMPEventHandler(args);
        if (args.Type == MPETypes.ITEM_ADD
           || args.Type == MPETypes.ITEM_REMOVE
            || args.Type == MPETypes.ITEM_UPDATE
            || args.Type == MPETypes.EQUIP_MAKE_SUCCESS || args.Type == MPETypes.EQUIP_STRENGTH_SUCCESS  // 强化装备成功
            || args.Type == MPETypes.EQUIP_FIX_SUCCESS || args.Type == MPETypes.EQUIP_QUENCH_SUCCESS
            || args.Type == MPETypes.MAKE_JEWEL_SUC)
        {
            Dirty(false);           
        }
        else if (args.Type == MPETypes.WING_ALLDATA)
        {
            Dirty(true);
        }
        else if (args.Type == MPETypes.WING_USEITEM)
        {
            ResetWing();
        }
        else if(args.Type == MPETypes.WING_LOAD)
        {
            Dirty(true);
        }
    }
}
