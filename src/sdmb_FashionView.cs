/*
 * Drives the outfit panel: a grid of outfits for the hero's class, a grid of colors for the chosen
 * outfit, and a cost panel for unlocking a color for 7 days, 30 days or forever. Owned outfits
 * come from the spell handler's list, and class outfits the player does not own are added as
 * placeholders. Picking an outfit runs OnChangeFashion, which rebuilds the colors in RefreshColor.
 * Picking a color runs SetFashionColor, which refreshes buttons, timer and cost through
 * RefreshNeedInfo and has the all-fashion view draw that model and color. Grid color indexes are
 * 0-based; color ids in lists, aging times, equip id and cost tables are 1-based.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalleVik;

public class sdmb_FashionView : TableForm
{
    /// <summary>
    /// Duration of an unlock or rental; each value equals its day count, and forever is 0.
    /// </summary>
    enum DayType
    {
        forever = 0,
        day7 = 7,
        day30 = 30
    }

    public UIItemGrid m_FashionGrid = null;
    public UIItemGrid m_ColorGrid = null;

    public UIToggle toggle7 = null;
    public UIToggle toggle30 = null;
    public GameObject toggleForever = null;

    public GameObject m_goCostInfo = null;

    public GameObject needItem1 = null;
    public GameObject needItem2 = null;

    public UISprite itemIcon1 = null;
    public UISprite itemIcon2 = null;

    public UILabel itemDesc1 = null;
    public UILabel itemDesc2 = null;

    public AnimationForm ResolveConfirm = null;
    public AnimationForm AllAdditionTipsView = null;
    public AnimationForm AdditionTipsView = null;
    public AnimationForm RightPopView = null;

    /// <summary>
    /// Data for the outfit grid. Every entry is a FashionStruct, with owned outfits first and class
    /// placeholders after them, and the code casts entries back to FashionStruct.
    /// </summary>
    private List<UIItemData> m_FashionData = new List<UIItemData>();
    private List<UIItemData> m_FashionColorData = new List<UIItemData>();
    public System.Action<uint, uint, bool> ChangeColorAction = null;
    /// <summary>
    /// Index of the selected outfit slot, used as the fallback selection when no equipped or
    /// previewed outfit matches.
    /// </summary>
    private int cur_choose_index = 0;
    /// <summary>
    /// 0-based index of the selected color; adding one gives the color id used by the color list,
    /// the aging times, the equip id and the cost tables.
    /// </summary>
    private int cur_choose_indexColor = 0;

    /// <summary>
    /// Chosen duration for the cost panel. OnOpen resets it to 7 days, and RefreshInfos may move it
    /// to or from forever depending on which options the outfit offers.
    /// </summary>
    DayType AddAgingDays = DayType.day7;

    /// <summary>
    /// Cost items keyed by color id for the first and second material slots, rebuilt by
    /// RefreshNeedInfo from the cost strings of the chosen duration.
    /// </summary>
    private Dictionary<int, UIItemData> needItemData1 = new Dictionary<int, UIItemData>();
    private Dictionary<int, UIItemData> needItemData2 = new Dictionary<int, UIItemData>();

    /// <summary>
    /// Item ids last shown in the two cost slots, which OnShowItem1 and OnShowItem2 open; they stay
    /// 0 until a cost has been shown.
    /// </summary>
    private uint needItemId1 = 0;
    private uint needItemId2 = 0;

    /// <summary>
    /// Selected outfit entry and its table row, both set together in OnChangeFashion; RefreshColor
    /// and RefreshNeedInfo return early while fashionData is null.
    /// </summary>
    private FashionStruct curFashion = null;
    private ItemFashion fashionData = null;

    public GameObject m_BtnWear = null;
    public GameObject m_BtnUnload = null;
    public GameObject m_BtnUnlock = null;

    public UILabel m_lblDesc = null;
    public UILabel m_lblItemName = null;

    public UILabel m_lblTimeLeft = null;

    public sdmb_AllFashionView m_AllFashionView = null;

    /// <summary>
    /// Hooks grid selection changes to OnChangeFashion and OnSelectColor; OnDestroy removes the
    /// same handlers.
    /// </summary>
    protected override void Awake()
    {
        m_FashionGrid._OnSelectChange += OnChangeFashion;

        if (m_ColorGrid != null)
            m_ColorGrid._OnSelectChange += OnSelectColor;

        base.Awake();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        m_FashionGrid._OnSelectChange -= OnChangeFashion;
        if (m_ColorGrid != null)
            m_ColorGrid._OnSelectChange -= OnSelectColor;
    }

    /// <summary>
    /// Each open starts on the first outfit and the first color with the 7-day option, and hides
    /// the color grid and timer until an outfit is picked.
    /// </summary>
    protected override void OnOpen()
    {
        m_ColorGrid.gameObject.SetActive(false);
        m_lblTimeLeft.gameObject.SetActive(false);
        cur_choose_index = 0;
        cur_choose_indexColor = 0;
        AddAgingDays = DayType.day7;

        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Hides every toggle, button and cost slot and the color grid, clears the texts, then rebuilds
    /// the outfit list and its selection.
    /// </summary>
    protected override void OnReset()
    {
        base.OnReset();
        toggle7.gameObject.SetActive(false);
        toggle30.gameObject.SetActive(false);
        toggleForever.SetActive(false);
        m_BtnWear.SetActive(false);
        m_BtnUnload.SetActive(false);
        m_BtnUnlock.SetActive(false);
        needItem1.SetActive(false);
        needItem2.SetActive(false);
        m_lblDesc.text = string.Empty;
        m_lblItemName.text = string.Empty;
        m_ColorGrid.gameObject.SetActive(false);
        PrepareFashionItemData();
    }
    

    protected override void OnMPEventHandler(MPEventArgs args)
    {
        base.OnMPEventHandler(args);
        // Events are ignored while the panel is hidden.
        if (!gameObject.activeSelf) return;
        if (args.Type == MPETypes.FASHION_LIST_UPDATE)
        {
            // Clears the preview choice so the next rebuild selects the equipped outfit and color
            // rather than the previewed ones.
            m_AllFashionView.m_tempModeId = 0;
            m_AllFashionView.m_tempModelColor = 0;
            Dirty();
        }
        else if (args.Type == MPETypes.ITEM_ADD || args.Type == MPETypes.ITEM_REMOVE || args.Type == MPETypes.ITEM_UPDATE || args.Type == MPETypes.ITEM_DURABLE || args.Type == MPETypes.ITEM_CHANGE_COUNT)
        {
            // Item changes alter the owned counts shown in the cost panel, so the view is
            // refreshed.
            Dirty();
        }
    }

    /// <summary>
    /// True when the outfit's color list holds colorId + 1, because the list stores 1-based color
    /// ids; a null list counts as nothing unlocked. Example: the list {1, 3} unlocks indexes 0 and
    /// 2.
    /// </summary>
    bool isUnlock(FashionStruct fashionStruct, int colorId)
    {
        bool returnVal = false;
        List<int> colorData = fashionStruct.m_ListColors;
        if (colorData == null)
            return false;
        for (int i = 0; i < colorData.Count; i++)
        {
            if (colorData[i] == colorId + 1)
            {
                returnVal = true;
                break;
            }
        }
        return returnVal;
    }

    /// <summary>
    /// Splits str on '|' into 'id,value' pairs and returns the first two-field pair whose id equals
    /// colorId. It returns null when str is null or nothing matches, and int.Parse throws on a
    /// non-numeric id. Example: '1,5|2,9' with colorId 2 gives ['2', '9'].
    /// </summary>
    string[] SplitData(string str, uint colorId)
    {
        if (str == null)
            return null;

        string[] splitData = str.Split('|');
        for (int i = 0; i < splitData.Length; i++)
        {
            string[] items = splitData[i].Split(',');
            if (items.Length == 2 && int.Parse(items[0]) == colorId)
            {
                return items;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns true when the color has no aging entry, or when its expiry is nonzero and not after
    /// server time. It returns false for an entry of 0 (permanent) or a future expiry, and callers
    /// treat true as the rental having ended. Example: expiry 100 at server time 150 gives true.
    /// </summary>
    bool GetTimeState(FashionStruct fashionStruct, int index)
    {
        // The aging dictionary is keyed by 1-based color id.
        index = index + 1;
        if (!fashionStruct.m_DicAgingTime.ContainsKey(index))
            return true;

        uint timeVal = fashionStruct.m_DicAgingTime[index];
        if ((timeVal > 0) && (timeVal <= Hero.MyHero.GameServerTime))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Rebuilds the color grid from the table's colors. A color counts as locked unless it is in
    /// the unlocked list and its time has not ended. It then selects the preview color, the
    /// equipped color, or the stored index.
    /// </summary>
    private void RefreshColor()
    {
        if (fashionData == null)
            return;
        m_FashionColorData.Clear();
        for (int i = 0; i < fashionData.colors.Length; ++i)
        {
            sdmb_FashionColorItemData itemData = new sdmb_FashionColorItemData();
            itemData.m_Color = fashionData.uiColors[i];

            if (isUnlock(curFashion, i))
            {
                itemData.m_bLocked = GetTimeState(curFashion, i);
            }
            else
            {
                itemData.m_bLocked = true;
            }
            m_FashionColorData.Add(itemData);
        }
        m_ColorGrid.DataProvider = m_FashionColorData;
        bool IsDraw = false;

        //默认选中当前正在使用的时装
        if (m_AllFashionView.m_tempModelColor == 0)
        {
            // With no preview color, the equipped color is selected. m_nEquipId is 1-based, so 3
            // selects slot 2, and 0 means none is equipped.
            if (curFashion.m_nEquipId > 0)
            {
                int index = (int)curFashion.m_nEquipId-1;
                if (index < m_FashionColorData.Count)
                {
                    IsDraw = true;
                    m_ColorGrid.SelectItemSlot(index);
                }
            }
        }
        else
        {
            // A preview color from the all-fashion view is also 1-based.
            int index = m_AllFashionView.m_tempModelColor - 1;
            if (index < m_FashionColorData.Count)
            {
                IsDraw = true;
                m_ColorGrid.SelectItemSlot(index);
            }
        }

        // Falls back to the stored color index when neither the equipped color nor the preview
        // color fits the grid.
        if (IsDraw==false)
            m_ColorGrid.SelectItemSlot(this.cur_choose_indexColor);

    }

    /// <summary>
    /// Ignores null or repeated selections. Otherwise it stores the outfit index, resets to the
    /// first color and clears the preview color so RefreshColor picks the equipped one, then loads
    /// the outfit's table row by fashion id.
    /// </summary>
    private void OnChangeFashion(UIItemSlot selectItem, UIItemSlot oldSelectItem)
    {
        if (selectItem == null)
            return;

        if (oldSelectItem == selectItem)
            return;
        
        this.cur_choose_index = selectItem.nIndex;

        //每次切换默认选中第一个颜色
        this.cur_choose_indexColor = 0;
        m_AllFashionView.m_tempModelColor = 0;

        if (!m_ColorGrid.gameObject.activeSelf)
            m_ColorGrid.gameObject.SetActive(true);

        this.curFashion = selectItem.GetItemData<FashionStruct>();

        this.fashionData = ItemFashion.GetEntry(curFashion.m_nFashionId);

        RefreshColor();
    }

    /// <summary>
    /// Sets the description, name, remaining time, one action button and the duration toggles for
    /// one color. Buttons and timer are hidden first so only the matching ones show. Callers pass
    /// isUnlocked as unlocked and not expired, so an expired color offers Unlock.
    /// </summary>
    void RefreshInfos(FashionStruct _curFashion, ItemFashion _fashionData, int colorIndex, bool isUnlocked)
    {
        m_BtnWear.SetActive(false);
        m_BtnUnload.SetActive(false);
        m_BtnUnlock.SetActive(false);
        m_lblTimeLeft.gameObject.SetActive(false);

        if (_curFashion != null && _curFashion.m_nFashionId != 0)
        {
            if (_fashionData != null)
            {
                m_lblDesc.text = _fashionData.des;
                m_lblItemName.text = DataManager.GetStringLangById(fashionData.nameid);
            }

            // The timer shows only for colors with an aging entry: 0 reads as permanent, and a
            // time at or before server time reads as expired.
            if (_curFashion.m_DicAgingTime.ContainsKey(colorIndex + 1))
            {
                uint time = 0;
                time = _curFashion.m_DicAgingTime[colorIndex + 1];
                m_lblTimeLeft.gameObject.SetActive(true);
                if (time == 0)
                {
                    //永久
                    m_lblTimeLeft.text = DataManager.GetStringLangById(12092);
                }
                else if (time <= Hero.MyHero.GameServerTime)
                {
                    //已过期
                    m_lblTimeLeft.text = DataManager.GetStringLangById(20013);
                }
                else
                {
                    m_lblTimeLeft.text = DataManager.GetRemainTime(time);
                }
            }

            if (isUnlocked)
            {
                // Unload shows for the equipped color and Wear for any other usable color.
                if (_curFashion.m_nEquipId == (uint)(colorIndex + 1))
                    m_BtnUnload.SetActive(true);
                else
                    m_BtnWear.SetActive(true);
            }
            else
            {
                m_BtnUnlock.SetActive(true);
            }
        }

        // A duration toggle is offered when its first cost string is neither empty nor '0'.
        if (!string.IsNullOrEmpty(fashionData.day7Item1) && fashionData.day7Item1 != "0")
        {
            toggle7.gameObject.SetActive(true);
        }
        else
        {
            toggle7.gameObject.SetActive(false);
        }

        if (!string.IsNullOrEmpty(fashionData.day30Item1) && fashionData.day30Item1 != "0")
        {
            toggle30.gameObject.SetActive(true);
        }
        else
        {
            toggle30.gameObject.SetActive(false);
        }

        // The permanent option is offered only when no 7-day option exists, and it then replaces
        // a rental choice that the outfit does not offer; without it, a permanent choice goes
        // back to 7 days.
        if (!string.IsNullOrEmpty(fashionData.foreverItem1) && fashionData.foreverItem1 != "0" && !toggle7.gameObject.activeSelf)
        {
            toggleForever.SetActive(true);
            // Forever becomes the choice unless 30 days is both chosen and offered.
            if (AddAgingDays != DayType.day30 || !toggle30.gameObject.activeSelf)
                AddAgingDays = DayType.forever;
        }
        else
        {
            toggleForever.SetActive(false);
            if (AddAgingDays == DayType.forever)
                AddAgingDays = DayType.day7;
        }

        // Only a visible rental toggle is switched on here; choosing forever sets no toggle value.
        if (AddAgingDays == DayType.day7)
        {
            toggle7.value = true;
        }
        else if (AddAgingDays == DayType.day30)
        {
            toggle30.value = true;
        }
    }

    /// <summary>
    /// Null or repeated selections are ignored, so the same color is not refreshed and redrawn
    /// again.
    /// </summary>
    private void OnSelectColor(UIItemSlot selectItem, UIItemSlot oldSelectItem)
    {
        if (selectItem == null)
            return;

        if (selectItem == oldSelectItem)
            return;

        SetFashionColor(selectItem.nIndex);
    }

    /// <summary>
    /// Finds the grid index of the current outfit by fashion id and returns 0 when it is absent,
    /// the same as a match at the first slot.
    /// </summary>
    int FindIndex()
    {
        for (int i = 0; i < m_FashionData.Count; i++)
        {
            FashionStruct item = (FashionStruct)m_FashionData[i];
            if (item.m_nFashionId == this.curFashion.m_nFashionId)
                return i;
        }
        return 0;
    }

    /// <summary>
    /// Linear check for an outfit id in the list, used to skip owned outfits when placeholders are
    /// added.
    /// </summary>
    bool FashionListHave(uint fashionId)
    {
        for (int i = 0; i < m_FashionData.Count; i++)
        {
            FashionStruct item = (FashionStruct)m_FashionData[i];
            if (item.m_nFashionId == fashionId)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Builds the outfit list and selects a slot. It copies owned outfits from the spell handler,
    /// then adds every class table outfit not owned as a placeholder with no equipped color. It
    /// does nothing when the hero or its item storage is missing.
    /// </summary>
    private void PrepareFashionItemData()
    {
        if (Hero.MyHero == null || Hero.MyHero.GetItemStorage() == null) return;
        m_FashionData.Clear();

        int count = GameSession.Instance.m_SpellHandler.m_listFashionStruct.Count;
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {
                m_FashionData.Add(GameSession.Instance.m_SpellHandler.m_listFashionStruct[i]);
            }
        }
        Dictionary<uint, ItemFashion> data = ItemFashion.GetEntryByPlayerClass((uint)Hero.MyHero.BaseClass);

        var enumerator = data.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if (FashionListHave(enumerator.Current.Value.itemid))
                continue;
            // Placeholders carry only the id and icon, and their m_nEquipId of 0 keeps them out of
            // the equipped search below.
            FashionStruct placeholder = new FashionStruct();
            placeholder.m_nFashionId = enumerator.Current.Value.itemid;
            placeholder.m_IconID = enumerator.Current.Value.iconid;
            placeholder.m_nEquipId = 0;
            placeholder.isUse = false;
            placeholder.bHave = false;
            m_FashionData.Add(placeholder);
        }

        m_FashionGrid.DataProvider = m_FashionData;
        bool IsSelected = false;
        // With no preview outfit, a slot with a nonzero equip id is selected; with one, the slot
        // with the matching id is selected. The loops do not stop at a match, so the last match is
        // selected last.
        if (m_AllFashionView.m_tempModeId==0)
        {
            for (int i = 0; i < m_FashionData.Count; i++)
            {
                if (((FashionStruct)m_FashionData[i]).m_nEquipId != 0)
                {
                    m_FashionGrid.SelectItemSlot(i);
                    IsSelected = true;
                }
            }
        }
        else
        {
            for (int i = 0; i < m_FashionData.Count; i++)
            {
                if (((FashionStruct)m_FashionData[i]).m_nFashionId == m_AllFashionView.m_tempModeId)
                {
                    m_FashionGrid.SelectItemSlot(i);
                    IsSelected = true;
                }
            }
        }
        
        // Falls back to the last chosen outfit index.
        if (IsSelected==false)
        {
            m_FashionGrid.SelectItemSlot(cur_choose_index);
        }
    }
    
    /// <summary>
    /// Parses ';'-separated 'index,itemId,count' entries into needItemData keyed by index, which
    /// callers match against the 1-based color id. Entries that are empty, '0', shorter than three
    /// fields, or with a non-positive id or count are skipped. int.Parse throws on non-numeric
    /// fields, and Dictionary.Add throws on a repeated index. Example: '1,501,3;2,502,6' gives {1:
    /// 501 x3, 2: 502 x6}.
    /// </summary>
    private void ParseStringData(string strNeedItem, ref Dictionary<int, UIItemData> needItemData)
    {
        if (strNeedItem == string.Empty || strNeedItem == "0")
            return;
        string[] items = strNeedItem.Split(';');
        for (int i = 0; i < items.Length; ++i)
        {
            if (items[i] == "0" || items[i] == string.Empty)
                continue;
            string[] itemData = items[i].Split(',');
            if (itemData.Length > 2)
            {
                int index = int.Parse(itemData[0]);
                int itemId = int.Parse(itemData[1]);
                int count = int.Parse(itemData[2]);
                if (itemId > 0 && count > 0)
                {
                    MountCostItem costItem = new MountCostItem();
                    costItem.m_ItemId = (uint)itemId;
                    costItem.m_Number = (uint)count;
                    needItemData.Add(index, costItem);
                }
            }
        }
    }

    /// <summary>
    /// Refreshes the info area and, for a locked or expired color, fills the two cost slots for the
    /// chosen duration.
    /// </summary>
    private void RefreshNeedInfo()
    {

        if (fashionData == null)
            return;
        needItemData1.Clear();
        needItemData2.Clear();

        bool fashionIsUnlock = isUnlock(curFashion, cur_choose_indexColor);
        bool timeEnd = GetTimeState(curFashion, cur_choose_indexColor);
        // RefreshInfos must run before the cost strings are chosen, because it may switch
        // AddAgingDays between forever and 7 days.
        RefreshInfos(curFashion, fashionData, cur_choose_indexColor, fashionIsUnlock && (!timeEnd));

        // The cost panel is shown only when the color is locked or its rental has ended.
        if (!fashionIsUnlock || timeEnd)
        {
            if (AddAgingDays == DayType.forever)
            {
                ParseStringData(fashionData.foreverItem1, ref needItemData1);
                ParseStringData(fashionData.foreverItem2, ref needItemData2);
            }
            else if (AddAgingDays == DayType.day7)
            {
                ParseStringData(fashionData.day7Item1, ref needItemData1);
                ParseStringData(fashionData.day7Item2, ref needItemData2);
            }
            else if (AddAgingDays == DayType.day30)
            {
                ParseStringData(fashionData.day30Item1, ref needItemData1);
                ParseStringData(fashionData.day30Item2, ref needItemData2);
            }

            // Each cost slot shows the item icon and 'name owned/needed', with the owned count in
            // red when short, using NGUI color markup. Owning 2 of 5 gives '[E54E4E]2[-]/5' after
            // the name.
            ItemStorage itemSys = Hero.MyHero.GetItemStorage();
            if (itemSys != null)
            {
                // Cost tables are keyed by 1-based color id.
                int colorId = (cur_choose_indexColor + 1);
                if (needItemData1.ContainsKey(colorId))
                {
                    MountCostItem costItem = needItemData1[colorId] as MountCostItem;
                    ItemPrototype item = DataManager.GetItemPrototype(costItem.m_ItemId);
                    if (item == null)
                    {
                        UnityEngine.Debug.LogError("not Find FashionNeedItem" + costItem.m_ItemId);
                    }
                    else
                    {
                        DataManager.GetIconPath(item.iconId, this.itemIcon1, true);

                        uint need = costItem.m_Number;
                        uint own = itemSys.GetItemCount(costItem.m_ItemId);

                        string color = (own < need ? "[E54E4E]" : "[FFFFFF]");

                        this.itemDesc1.text = StringBuilderManager.FormatStr(DataManager.GetItemName(costItem.m_ItemId), " ",
                            color, own.ToString(), "[-]/", need.ToString());

                        // Kept so OnShowItem1 opens this item.
                        needItemId1 = costItem.m_ItemId;
                    }
                    needItem1.gameObject.SetActive(true);
                }
                else
                {
                    needItem1.gameObject.SetActive(false);
                }

                if (needItemData2.ContainsKey(colorId))
                {
                    MountCostItem costItem = needItemData2[colorId] as MountCostItem;
                    ItemPrototype item = DataManager.GetItemPrototype(costItem.m_ItemId);
                    if (item == null)
                    {
                        UnityEngine.Debug.LogError("not Find FashionNeedItem" + costItem.m_ItemId);
                    }
                    else
                    {
                        DataManager.GetIconPath(item.iconId, this.itemIcon2, true);
                        uint need = costItem.m_Number;
                        uint own = itemSys.GetItemCount(costItem.m_ItemId);

                        string color = (own < need ? "[E54E4E]" : "[FFFFFF]");

                        this.itemDesc2.text = StringBuilderManager.FormatStr(DataManager.GetItemName(costItem.m_ItemId), " ",
                            color, own.ToString(), "[-]/", need.ToString());

                        needItemId2 = costItem.m_ItemId;
                    }
                    needItem2.gameObject.SetActive(true);
                }
                else
                {
                    needItem2.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            needItem1.SetActive(false);
            needItem2.SetActive(false);
        }
    }

    /// <summary>
    /// Stores the color, refreshes info and cost, then records the outfit id and the 1-based color
    /// as the preview in the all-fashion view and redraws its model.
    /// </summary>
    private void SetFashionColor(int index)
    {
        cur_choose_indexColor = index;
        RefreshNeedInfo();

        m_AllFashionView.m_tempModeId = fashionData.itemid;
        m_AllFashionView.m_tempModelColor = cur_choose_indexColor + 1;
        m_AllFashionView.DrawModel();
    }

    /// <summary>
    /// The 7-day toggle also opens a popup.
    /// </summary>
    public void OnSelect7DaysAging()
    {
        OpenRightPopView();
        AddAgingDays = DayType.day7;
        RefreshNeedInfo();
    }

    public void OnSelect30DaysAging()
    {

        // Switches the cost panel to 30-day costs without opening the popup.
        AddAgingDays = DayType.day30;
        RefreshNeedInfo();
    }

    public void OnSelectForeverAging()
    {
        AddAgingDays = DayType.forever;
        RefreshNeedInfo();
    }

    /// <summary>
    /// Sends the equip request only for an unlocked, unexpired color, and sends the color index
    /// 0-based.
    /// </summary>
    public void OnClickWear()
    {
        if(curFashion != null)
        {
            bool unlockFlag = isUnlock(curFashion, cur_choose_indexColor);
            bool timeEnd = GetTimeState(curFashion, cur_choose_indexColor);
            if (unlockFlag && !timeEnd)
            {
                GameSession.Instance.m_SpellHandler.SendFashionEquip(curFashion.m_nFashionId, (uint)cur_choose_indexColor);
            }
        }
    }
    /// <summary>
    /// Sends the dequip request only when the selected color is the equipped one and still valid;
    /// it sends the 1-based equip id.
    /// </summary>
    public void OnClickUnload()
    {
        if (curFashion != null)
        {
            bool unlockFlag = isUnlock(curFashion, cur_choose_indexColor);
            bool timeEnd = GetTimeState(curFashion, cur_choose_indexColor);
            if (unlockFlag && !timeEnd && curFashion.m_nEquipId == (uint)(cur_choose_indexColor+1))
            {
                GameSession.Instance.m_SpellHandler.SendFashionDequip(curFashion.m_nEquipId);
            }
        }
    }

    /// <summary>
    /// Unlock only opens the confirmation form from here.
    /// </summary>
    public void OnClickUnlock()
    {
        OpenResolveConfirm();
    }

    /// <summary>
    /// Opens the item introduction form for the first cost item last shown.
    /// </summary>
    public void OnShowItem1()//第一个素材
    {
        UIMainLayer.Instance.PushForm("sg_ItemIntroduceForm", new FormParamter(needItemId1, sdmb_ItemIntroduceForm.ArgType.E_ITEM_ID, sdmb_ItemIntroduceForm.ButtonType.None));
    }
    public void OnShowItem2()//第二个素材
    {
        UIMainLayer.Instance.PushForm("sg_ItemIntroduceForm", new FormParamter(needItemId2, sdmb_ItemIntroduceForm.ArgType.E_ITEM_ID, sdmb_ItemIntroduceForm.ButtonType.None));
    }

    public void OpenRightPopView()
    {
        RightPopView.Open();
    }

    public void CloseRightPopView()
    {
        RightPopView.Close();
    }

    public void OpenAdditionTipsView()
    {
        AdditionTipsView.Open();
    }

    public void CloseAdditionTipsView()
    {
        AdditionTipsView.Close();
    }
    public void OpenAllAdditionTipsView()
    {
        AllAdditionTipsView.Open();
    }

    public void CloseAllAdditionTipsView()
    {
        AllAdditionTipsView.Close();
    }

    public void OpenResolveConfirm()
    {
        ResolveConfirm.Open();
    }

    public void CloseResolveConfirm()
    {
        ResolveConfirm.Close();
    }
}
