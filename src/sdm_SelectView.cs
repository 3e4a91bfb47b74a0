/*
 * Shows a popup list of items for the player to pick from, hands the chosen entry to a
 * caller-supplied callback, then hides itself. Awake publishes the static Instance, routes grid
 * selections to OnSelectItem and hides the popup. SetItem shows it, stores the callback, fills the
 * grid, sets the title and the empty-list message by view type, and raises the panel depth. A
 * selection runs the callback, then OnClose hides the popup and drops the callback.
 */
using System.Collections.Generic;
using ZalleVik;
using UnityEngine;

public class sdm_SelectView : MonoBehaviour
{
    public SelectViewType curViewType;
    public UIItemGrid itemGrid;
    public UILabel nameLbl;
    public CallFunc callFunc;
    public UIPanel panel;
    public UILabel des;
    public static sdm_SelectView Instance = null;
    public delegate void CallFunc(UIItemData obj);

    void Awake()
    {
        // The most recently awakened view becomes the shared Instance.
        Instance = this;
        itemGrid._OnSelect = OnSelectItem;
        // The popup stays hidden until SetItem opens it.
        gameObject.SetActive(false);
    }

    public void SetItem(SelectViewType viewType, List<UIItemData> items, CallFunc onChosen, int depth
        , uint wingLevel = 1)
    {
        gameObject.SetActive(true);
        curViewType = viewType;
        callFunc = onChosen;
        itemGrid.DataProvider = items;
        itemGrid.AutoScrollWithContraint(0);

        if (curViewType == SelectViewType.EquipView)
        {
            nameLbl.text = DataManager.GetStringLangById(30000427);
            if (items.Count == 0)
            {
                des.gameObject.SetActive(true);
                // Wing levels 1 to 3 share one message; a level outside 1 to 5 shows the message
                // label without changing its text.
                switch (wingLevel)
                {
                    case 1:
                        des.text = DataManager.GetStringLangById(30000428);
                        break;
                    case 2:
                        des.text = DataManager.GetStringLangById(30000428);
                        break;
                    case 3:
                        des.text = DataManager.GetStringLangById(30000428);
                        break;
                    case 4:
                        des.text = DataManager.GetStringLangById(30000429);
                        break;
                    case 5:
                        des.text = DataManager.GetStringLangById(30000430);
                        break;
                }
            }
            else
            {
                des.gameObject.SetActive(false);
            }
            
        }
        else if (curViewType == SelectViewType.WingView)
        {
            nameLbl.text = DataManager.GetStringLangById(30000431);
            if (items.Count == 0)
            {
                des.gameObject.SetActive(true);
                des.text = DataManager.GetStringLangById(30000436);
            }
            else
            {
                des.gameObject.SetActive(false);
            }
        }
        // Sitting one above the caller's depth draws the popup over it, e.g. depth 5 gives 6.
        panel.depth = depth + 1;
    }

    /// <summary>An entry is chosen: the caller gets its data and the popup closes (a refresh selects none).</summary>
    private void OnSelectItem(UIItemSlot selected)
    {
        if (selected == null)
        {
            return;
        }
        callFunc(selected.GetItemData<UIItemData>());
        OnClose();
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
        // Clearing the callback means the closed popup keeps no reference to the caller's handler.
        callFunc = null;
    }
}
