/*
 * Lists the items an action consumes and can replace them with a single currency entry. Callers
 * add entries with SetConsumeInfo, then call Submit, which prices each item's shortfall from the
 * shop list and rebuilds the grid. SetConsumeGrid shows the item list, or one currency entry for
 * the total when _LyCheckToggle is on. It then clears _ResetEd so that the next SetConsumeInfo
 * starts a fresh list. Attribute and shop-update events redo this while the object is active;
 * their handlers are added in OnEnable and removed in OnDisable.
 */
using System.Collections;
using System.Collections.Generic;
using ZalleVik;
using UnityEngine;

public class ConsumeInfo : MonoBehaviour
{
    public UIItemGrid mGridConsumeList;
    public UIToggle _LyCheckToggle;
    public UISprite mBg;
    /// <summary>
    /// While false, the next SetConsumeInfo discards the old list before adding; SetConsumeGrid
    /// sets it back to false.
    /// </summary>
    [HideInInspector]
    public bool _ResetEd = false;
    /// <summary>
    /// Invoked at the end of every OnClickLYCheckToggle, whichever way the toggle went.
    /// </summary>
    [HideInInspector]
    public System.Action _ToggleChange;

    /// <summary>
    /// Running total of currency needed for the shortfall of required items; rebuilt on each
    /// Submit.
    /// </summary>
    private uint mConsumeItemPrice = 0;

    /// <summary>
    /// Like mConsumeItemPrice but for nExtraCount shortfalls; shown as nExtraCount on the currency
    /// entry.
    /// </summary>
    private uint mConsumeExtraPrice = 0;

    /// <summary>
    /// Only shop goods sold in this currency are priced, and its item id is used for the combined
    /// currency entry.
    /// </summary>
    private CurrencyType mConsumeCt = CurrencyType.eGold;

    private List<sngx_ConsumeItemData> mConsumeList = new List<sngx_ConsumeItemData>();

    private void OnMPEventHandler(MPEventArgs args)
    {
        // Shop updates re-run Submit so prices follow the refreshed shop list that Awake requests.
        if (!gameObject.activeSelf)
            return;

        if (args.Type == MPETypes.SHOP_UPDATA)
        {
            Submit();
        }
    }

    private void myOnAttrDataChanged(uint attrId)
    {
        if (!gameObject.activeSelf || !_LyCheckToggle.value)
        {
            return;
        }

        // Attribute 57 only rebuilds the grid from the current totals; prices are not recomputed
        // here.
        if (attrId == 57)
        {
            SetConsumeGrid();
        }
    }

    public void Submit()
    {
        mConsumeItemPrice = 0;
        mConsumeExtraPrice = 0;
        for (int i = 0; i < mConsumeList.Count; i++)
        {
            var itemPrice = GetConsumeItemPrice(mConsumeList[i].nItemId);
            // Shortfall is the needed count minus the owned count, or zero when enough is owned,
            // so the uint subtraction cannot wrap; e.g. need 5 and own 2 gives 3, while own 7
            // gives 0.
            var shortfall = (Hero.MyHero.GetItemStorage().GetItemCount(mConsumeList[i].nItemId) >= mConsumeList[i].nNeedCount ? 0 :
                mConsumeList[i].nNeedCount - Hero.MyHero.GetItemStorage().GetItemCount(mConsumeList[i].nItemId));
            var extraShortfall = (Hero.MyHero.GetItemStorage().GetItemCount(mConsumeList[i].nItemId) >= mConsumeList[i].nExtraCount ? 0 :
            mConsumeList[i].nExtraCount - Hero.MyHero.GetItemStorage().GetItemCount(mConsumeList[i].nItemId));
            // Cost is unit price times shortfall; e.g. price 20 and shortfall 3 adds 60. Items
            // missing from the shop price at 0 and add nothing.
            if (mConsumeList[i].nNeedCount > 0)
            {
                mConsumeItemPrice += itemPrice * shortfall;
            }
            if (mConsumeList[i].nExtraCount > 0)
            {
                mConsumeExtraPrice += itemPrice * extraShortfall;
            }
        }
        if (mConsumeItemPrice >= 0)
        {
            SetConsumeGrid();
        }
    }

    /// <summary>
    /// 消耗信息
    /// </summary>
	public void SetConsumeInfo(sngx_ConsumeItemData data)
    {
        // The first call of a batch drops the previous batch; later calls only append.
        if (!_ResetEd)
        {
            mConsumeExtraPrice = 0;
            mConsumeItemPrice = 0;
            mConsumeList.Clear();
            _ResetEd = true;
        }
        
        mConsumeList.Add(data);
    }

    private uint GetConsumeItemPrice(uint itemId)
    {
        // Linear scan returning the first good whose currency and item id both match, or 0 when
        // none does.
        foreach (var iter in Hero.MyHero.GameServerSession.m_ItemHandler.m_ShopGoodslist)
        {
            var value = iter.Value;
            if ((int)value.currency == (int)mConsumeCt && value.itemid == itemId)
            {
                return value.sellprice;
            }
        }
        return 0;
    }

    /// <summary>
    /// 设置消耗的勾选状态
    /// </summary>
    private void SetConsumeGrid()
    {
        // With nothing to pay, the toggle is hidden and forced off, so the plain item list is
        // shown.
        _LyCheckToggle.gameObject.SetActive(mConsumeItemPrice != 0);
        if (mConsumeItemPrice <= 0)
        {
            _LyCheckToggle.value = false;
        }
        
        // Entries are appended to the list taken from InitDataProvider, which is then assigned
        // back as the grid's DataProvider.
        var lst = mGridConsumeList.InitDataProvider;
        if (_LyCheckToggle.value)
        {
            sngx_ConsumeItemData data = new sngx_ConsumeItemData();
            data.nItemId = DataManager.GetCurrencyTypeItemId(mConsumeCt);
            
            data.nNeedCount = mConsumeItemPrice;
            data.nHaveCount = (uint)Hero.MyHero.GetMoney((uint)mConsumeCt);
            data.nExtraCount = mConsumeExtraPrice;
           
            lst.Add(data);
            
        }
        else
        {
            for (int i = 0; i < mConsumeList.Count; i++)
            {
                lst.Add(mConsumeList[i]);
            }
        }
        mGridConsumeList.DataProvider = lst;

        if (mBg != null)
        {
            // The background is 296 wide when more than one entry is listed and 167 otherwise,
            // always 132 high.
            mBg.SetDimensions((lst.Count > 1 ? 296 : 167), 132);
        }
        _ResetEd = false;
    }

    /// <summary>
    /// 取消灵元的选中状态
    /// </summary>
    private void CancelLYToggle()
    {
        // Turns the toggle off and rebuilds the grid back to the item list.
        if (mConsumeItemPrice >= 0)
        {
            _LyCheckToggle.value = false;
            SetConsumeGrid();
        }
    }

    public void OnClickLYCheckToggle()
    {
        if (_LyCheckToggle.value)
        {

            // The currency entry is shown before the message box opens, so the grid already shows
            // the choice being confirmed.
            SetConsumeGrid();
            // Cancel in the message box, and its close button, run CancelLYToggle and turn the
            // toggle back off; Confirm keeps it.
            var msg = MessageManager.Instance.PopMsgBox(DataManager.GetStringLangById(402001020), DataManager.GetCommandName(CommandName.eOK), null, DataManager.
                GetCommandName(CommandName.eCancel), (msgbox) =>
                {
                    CancelLYToggle();
                }, null, null, true);
            msg.Closelistener = (msg1) =>
            {
                CancelLYToggle();
            };
        }
        else
        {
            CancelLYToggle();
        }
        if (_ToggleChange != null)
        {
            _ToggleChange();
        }
    }

    public IEnumerator playConsumeSfx()
    {
        // Waits until the end of the frame before collecting the grid's slots.
        yield return WaitFunc.waitForEndFrame;

        var slots = mGridConsumeList.GetComponentsInChildren<sngx_ConsumeItemSlot>();
        foreach (var t in slots)
        {
            if (t != null)
            {
                t.ShowSfx();
            }
        }
    }

    //这个接口是由于镶嵌的第二页压栈，当界面销毁时找不到  拥有者，显示其中一个tips
    public void ShowTips()
    {
        var slots = mGridConsumeList.GetComponentsInChildren<sngx_ConsumeItemSlot>();
        // Only the first slot's tips are shown, and nothing happens when the grid has no slots.
        if (slots.Length > 0)
        {
            slots[0].OnClickShowTips();
        }
    }

    private void Awake()
    {
        // Starts unchecked and requests store items, which fill the shop list that
        // GetConsumeItemPrice reads.
        _LyCheckToggle.value = false;
        Hero.MyHero.GameServerSession.m_ItemHandler.SendGetStoreItems(8, 0);
    }

    private void OnDisable()
    {
        Hero.MyHero.onAttrDataChanged -= myOnAttrDataChanged;
        MPEventManager.Instance.onMPEvent -= OnMPEventHandler;
    }

    private void OnEnable()
    {
        Hero.MyHero.AddAttrEventHandlerOfObj(this, myOnAttrDataChanged);
        MPEventManager.Instance.AddEventHandlerOfObj(this, OnMPEventHandler);
    }
}
