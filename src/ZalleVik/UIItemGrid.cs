/*
 * Turns a data list into a set of cloned item slots under this grid and tracks which slot is
 * selected. Assigning DataProvider pads the list and calls RefreshSlots, which reuses or clones
 * children from the template, hands each slot its data by index, restores or clears the selection
 * and repositions. Selection goes through the SelectItem setter, which flips slot highlight state,
 * and SelectItemSlot, which also raises the change and select callbacks. When an enclosing
 * UIScrollView is found, the scroll helpers move it to a slot's line, and DragFinished reports the
 * centre slot and whether the up and down arrows should show.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZalleVik;

namespace ZalleVik
{
    public class UIItemGrid : UIGrid
    {
        /// <summary>
        /// Slots are cloned from this object; unless sorting is SelfShow it is hidden in Awake and
        /// skipped when slots are listed.
        /// </summary>
        public GameObject m_template;
        /// <summary>
        /// When true, RefreshSlots ends by calling Reposition and, if there is a scroll view,
        /// DragFinished.
        /// </summary>
        public bool _InitPos = true;
        /// <summary>
        /// When true, RefreshSlots renames each slot to 1000 plus its index.
        /// </summary>
        public bool bChangeChildName = true;
        /// <summary>
        /// Passed to NGUITools.AddChild when a slot is cloned.
        /// </summary>
        public bool bChangeChildScale = false;
        /// <summary>
        /// Awake looks for a parent UIScrollView only when this is true, so without it every scroll
        /// helper and DragFinished does nothing.
        /// </summary>
        public bool bNeedDragBoxCollider = true;
        public bool AutoAlignCenterOfPanel = false; // 自动对齐面板中心
        /// <summary>
        /// Raised by SelectItemSlot with the new and the previous selection, either of which can be
        /// null.
        /// </summary>
        public delegate void OnSelectChange(UIItemSlot selected, UIItemSlot oldSelected);
        public delegate void OnSelect(UIItemSlot selected);
        /// <summary>
        /// Raised from DragFinished with the slot nearest the scroll view centre.
        /// </summary>
        public delegate void OnCenterSelect(UIItemSlot selected);
        /// <summary>
        /// Raised from DragFinished once for the up arrow (isUp true) and once for the down arrow,
        /// with isShow telling whether that arrow should be visible.
        /// </summary>
        public delegate void OnShowUpOrDown(bool isUp, bool isShow);
        /// <summary>
        /// Used by SelectItemSlotWithData; receives the slot's data first and the sought data
        /// second.
        /// </summary>
        public delegate bool ItewDataComparer(UIItemData left, UIItemData right);
        [HideInInspector]
        public OnSelectChange _OnSelectChange;
        [HideInInspector]
        public OnSelect _OnSelect;
        [HideInInspector]
        public OnCenterSelect _OnCenterSelect; 
        [HideInInspector]
        public OnShowUpOrDown _OnShowUpOrDown;
        [HideInInspector]
        List<UIItemData> dataList = null;

        /// <summary>
        /// Writing this changes only the stored index, not the highlighted slot; RefreshSlots uses
        /// the index to restore the selection when AutoSelect is on.
        /// </summary>
        public int SelectIndex
        {
            get
            {
                return mSelectIndex;
            }
            set
            {
                mSelectIndex = value;
            }
        }

        [HideInInspector]
        UIItemSlot mSelect = null;

        public UIItemSlot SelectItem
        {
            get
            {
                return mSelect;
            }
            // A slot that refuses selection is ignored and the old one stays selected. Otherwise
            // the old slot is cleared before the new one is set, and the index follows it,
            // becoming -1 for null. Assigning the current slot again does nothing, and no
            // callbacks are raised here; SelectItemSlot does that.
            set
            {
                if (null != value && !value.CanSelect())//有的 UIItem 是不可选择的
                {
                    return;
                }

                if (mSelect != value)
                {
                    if (null != mSelect)
                    {
                        mSelect.IsSelected = false;
                    }
                    mSelect = value;
                    if (null != mSelect)
                    {
                        mSelect.IsSelected = true;
                        mSelectIndex = mSelect.nIndex;
                    }
                    else
                    {
                        mSelectIndex = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the grid's own list, emptied in place. Clearing does not touch the slots; they
        /// change only when a list is assigned to DataProvider.
        /// </summary>
        public List<UIItemData> InitDataProvider
        {
            get
            {
                if (null == dataList)
                {
                    dataList = new List<UIItemData>();
                }
                dataList.Clear();
                return dataList;
            }
        }

        public List<UIItemData> DataProvider
        {
            get
            {
                return dataList;
            }

            // The given list itself is padded with null entries up to AutoFillNullObj, and the
            // slot count then follows the list length. Example: 3 items with AutoFillNullObj 5 get
            // two nulls appended and show 5 slots. A null list hides every slot.
            set
            {
                dataList = value;
                if (null != dataList)
                {
                    for (int i = dataList.Count; i < AutoFillNullObj; ++i)
                    {
                        dataList.Add(null);
                    }
                    RefreshSlots(dataList.Count);
                }
                else
                {
                    RefreshSlots(0);
                }
            }
        }

        /// <summary>
        /// Index of the selected slot, or -1 for none.
        /// </summary>
        int mSelectIndex = -1;

        public int AutoFillNullObj = 0; //如果数数格子的对象少于这个值就用空对象去补充。

        bool mAutoSelect = false;
        public bool AutoSelect
        {
            get
            {
                return mAutoSelect;
            }
            // Turning auto-select on or off forgets the remembered index and clears the highlight
            // through SelectItem, so no selection callbacks fire.
            set
            {
                mAutoSelect = value;
                mSelectIndex = -1;
                SelectItem = null;
            }
        }

        /// <summary>
        /// Hides and renames the template so it is not shown as an item, except under SelfShow,
        /// where the template is treated as an ordinary child. The scroll view is looked up among
        /// the parents, and DragFinished is hooked to its drag end so the arrow and centre
        /// callbacks follow user drags.
        /// </summary>
        void Awake()
        {
            if (m_template != null && sorting != Sorting.SelfShow)
            {
                m_template.name = "template";
                m_template.SetActive(false);
            }

            if (bNeedDragBoxCollider)
            {
                uiDraggablePanel = NGUITools.FindInParents<UIScrollView>(gameObject);
                if (null != uiDraggablePanel)
                {
                    uiDraggablePanel.onDragFinished += DragFinished;
                }
            }
        }

        /// <summary>
        /// 获取当前子物体中的 UIItemSlot
        /// </summary>
        public List<UIItemSlot> getComponentsInChildren(bool includeInactive = true)
        {
            // Walks direct children only, in sibling order, unlike the select methods below, which
            // search the whole hierarchy. The template is skipped unless sorting is SelfShow, and
            // children without a UIItemSlot are left out.
            List<UIItemSlot> retList = new List<UIItemSlot>();
            for (int i = 0; i < transform.childCount; ++i)
            {
                if (sorting != Sorting.SelfShow && transform.GetChild(i).gameObject == m_template)
                {
                    continue;
                }

                UIItemSlot item = transform.GetChild(i).GetComponent<UIItemSlot>();

                if (null != item)
                {
                    if (includeInactive)
                    {
                        retList.Add(item);
                    }
                    else
                    {
                        if (item.gameObject.activeSelf)
                        {
                            retList.Add(item);
                        }
                    }
                }
            }
            return retList;
        }

        /// <summary>
        /// Brings the slot count to targetCount without destroying anything: existing slots are
        /// reused in child order, missing ones are cloned from the template, and those past
        /// targetCount are only deactivated. Each active slot gets the data at its index, or null
        /// when the list is shorter, and is marked dirty. Without a template the slots are left as
        /// they are, but the selection and repositioning steps still run.
        /// </summary>
        public virtual void RefreshSlots(int targetCount)
        {
            List<UIItemSlot> slotList = getComponentsInChildren();
            if (null != m_template)
            {
                // The loop also covers surplus slots so they get switched off; for example, 8
                // existing slots and a target of 5 walk all 8 and leave 3 inactive.
                int end = Math.Max(targetCount, slotList.Count);

                for (int i = 0; i < end; ++i)
                {
                    UIItemSlot slot = null;
                    if (i < slotList.Count)
                    {
                        slot = slotList[i];
                    }
                    else
                    {
                        GameObject child = NGUITools.AddChild(gameObject, m_template, bChangeChildScale);
                        slot = child.GetComponent<UIItemSlot>();
                        // ResetItem applies the unselected visuals to each fresh clone before it
                        // is used.
                        slot.ResetItem();
                        slotList.Add(slot);
                    }

                    if (bChangeChildName)
                    {
                        // Names 1000 to 8999 all have four digits, so alphabetical order matches
                        // index order.
                        slot.gameObject.name = (i + 1000).ToString();
                    }

                    // nIndex ties the slot to its data position; the select, scroll and data
                    // lookups all rely on it.
                    slot.nIndex = i;
                    slot.gameObject.SetActive(i < targetCount);

                    if (slot.gameObject.activeSelf)
                    {
                        if (null == dataList || dataList.Count <= slot.nIndex)
                        {
                            slot.SetItemData(null);
                        }
                        else
                        {
                            slot.SetItemData(dataList[slot.nIndex]);
                        }
                        slot.Dirty(true);
                    }
                }
            }

            // With auto-select, a remembered index past the new end is clamped to the last slot;
            // for example, index 7 with 5 slots selects slot 4. Otherwise the selection is
            // cleared, and the callbacks still fire with null.
            if (mAutoSelect && mSelectIndex != -1 && targetCount > 0)
            {
                if (mSelectIndex >= targetCount)
                {
                    mSelectIndex = targetCount - 1;
                }
                SelectItemSlot(slotList[mSelectIndex]);
            }
            else
            {
                SelectItemSlot(null);
            }

            if (_InitPos)
            {
                // Reposition lays out the children that are now active; DragFinished then updates
                // the arrows and the centre callback for the new content.
                Reposition();
                if (null != uiDraggablePanel)
                {
                    DragFinished();
                }
            }
        }

        /// <summary>
        /// The callbacks fire on every call, even when the slot is unchanged or refuses selection;
        /// they receive the slot that actually ended up selected, which is not necessarily the
        /// argument.
        /// </summary>
        public void SelectItemSlot(UIItemSlot selectItem)
        {
            UIItemSlot oldSlot = SelectItem;

            SelectItem = selectItem;
            if (_OnSelectChange != null)
            {
                _OnSelectChange(mSelect, oldSlot);
            }
            if (_OnSelect != null)
            {
                _OnSelect(mSelect);
            }
        }

        /// <summary>
        /// Searches every descendant, inactive ones included, but accepts only an active,
        /// selectable slot with that nIndex. The first match wins, and no match leaves both the
        /// selection and the callbacks untouched.
        /// </summary>
        public void SelectItemSlot(int index)
        {
            UIItemSlot[] slots = gameObject.GetComponentsInChildren<UIItemSlot>(true);

            for (int i = 0; i < slots.Length; ++i)
            {
                if (slots[i].gameObject.activeSelf && slots[i].CanSelect() && slots[i].nIndex == index)
                {
                    SelectItemSlot(slots[i]);
                    break;
                }
            }
        }

        /// <summary>
        /// Same search as the int overload, narrowed to slots of type T.
        /// </summary>
        public void SelectItemSlot<T>(int index) where T : UIItemSlot
        {
            T[] slots = gameObject.GetComponentsInChildren<T>(true);

            for (int i = 0; i < slots.Length; ++i)
            {
                if (slots[i].gameObject.activeSelf && slots[i].CanSelect() && slots[i].nIndex == index)
                {
                    SelectItemSlot(slots[i]);
                    break;
                }
            }
        }

        /// <summary>
        /// 选择第一个可配置的 item
        /// </summary>
        public void SelectAutoItemSlot()
        {
            // Picks the first active, selectable slot in hierarchy order and scrolls the view to
            // it.
            UIItemSlot[] slots = gameObject.GetComponentsInChildren<UIItemSlot>(true);

            for (int i = 0; i < slots.Length; ++i)
            {
                if (slots[i].gameObject.activeSelf && slots[i].CanSelect())
                {
                    SelectItemSlot(slots[i]);
                    AutoScrollWithContraint(slots[i].nIndex);
                    break;
                }
            }
        }

        /// <summary>
        /// Matches by reference, since UIItemData defines no equality of its own. Passing null
        /// finds the first active slot with null data, such as a padding slot added for
        /// AutoFillNullObj.
        /// </summary>
        public void SelectItemSlotWithData(UIItemData itemData, bool autoScroll = true)
        {
            UIItemSlot[] slots = gameObject.GetComponentsInChildren<UIItemSlot>(true);

            for (int i = 0; i < slots.Length; ++i)
            {
                if (slots[i].gameObject.activeSelf && slots[i].GetItemData<UIItemData>() == itemData)
                {
                    SelectItemSlot(slots[i]);

                    if (autoScroll)
                    {
                        AutoScrollWithContraint(slots[i].nIndex);
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Like the overload above, but uses the caller's comparer and always scrolls to the match.
        /// </summary>
        public void SelectItemSlotWithData(UIItemData itemData, ItewDataComparer comparer)
        {
            UIItemSlot[] slots = gameObject.GetComponentsInChildren<UIItemSlot>(true);

            for (int i = 0; i < slots.Length; ++i)
            {
                if (slots[i].gameObject.activeSelf && comparer(slots[i].GetItemData<UIItemData>(), itemData))
                {
                    SelectItemSlot(slots[i]);
                    AutoScrollWithContraint(slots[i].nIndex);
                    break;
                }
            }
        }

        // 调整到某一个对象
        public Vector3 GetSpringPositionByIndex(int nIndex)
        {
            if (null == DataProvider || null == uiDraggablePanel || nIndex < 0)
            {
                return Vector3.zero;
            }

            int totalLength = DataProvider.Count;

            // A maxPerLine of 0 is treated as one item per line.
            int singleLineCount = maxPerLine == 0 ? 1 : maxPerLine;

            int lineCount = totalLength / singleLineCount + ((totalLength % singleLineCount > 0) ? 1 : 0);

            int line = nIndex / singleLineCount;

            bool vertical = uiDraggablePanel.canMoveVertically;
            bool horizontal = uiDraggablePanel.canMoveHorizontally;

            // The sign follows only the horizontal side of the pivot; pivots with no left or right
            // side keep 1. Vertical movement is tried before horizontal.
            float sign = 1f;

            if (uiDraggablePanel.contentPivot == UIWidget.Pivot.Left ||
                uiDraggablePanel.contentPivot == UIWidget.Pivot.TopLeft ||
                uiDraggablePanel.contentPivot == UIWidget.Pivot.BottomLeft)
            {
                sign = 1f;
            }
            else if (uiDraggablePanel.contentPivot == UIWidget.Pivot.Right ||
                uiDraggablePanel.contentPivot == UIWidget.Pivot.BottomRight ||
                uiDraggablePanel.contentPivot == UIWidget.Pivot.TopRight)
            {
                sign = -1f;
            }

            Vector3 resultPosition = Vector3.zero;
            if (vertical)
            {
                // Subtracting the panel height lets the last line sit at the far edge of the view
                // instead of at its start.
                float maxPosY = lineCount * cellHeight - uiDraggablePanel.panel.height;
                maxPosY = (maxPosY < 0) ? 0f : maxPosY;
                float calPosY = Math.Min(maxPosY, line * cellHeight);
                resultPosition = new Vector3(0f, calPosY * sign, 0f);
            }
            else if (horizontal)
            {
                float maxPosX = lineCount * cellWidth - uiDraggablePanel.panel.width;
                maxPosX = (maxPosX < 0) ? 0f : maxPosX;
                float calPosX = Math.Min(maxPosX, line * cellWidth);
                // For left-pivoted content the resulting x is negative, which moves the content
                // left.
                resultPosition = new Vector3(calPosX * -sign, 0f, 0f);
            }
            return resultPosition;
        }

        public void AutoSpringToIndex(int nIndex)
        {
            if (null == uiDraggablePanel)
            {
                return;
            }

            // Spring strength is 13; DragFinished runs when the spring settles, so the callbacks
            // see the final position.
            SpringPanel panel = SpringPanel.Begin(uiDraggablePanel.gameObject, GetSpringPositionByIndex(nIndex), 13f);
            panel.onFinished = DragFinished;
        }

        public void AutoSpringToLast()
        {
            if (null == DataProvider || DataProvider.Count == 0)
            {
                return;
            }

            // The last index includes any null padding added for AutoFillNullObj.
            AutoSpringToIndex(DataProvider.Count - 1);
        }

        /// <summary>
        /// 自动移动到某物体
        /// </summary>
        /// <param name="indexItem">index of item</param>
        /// <param name="totalLength">total length</param>
        public void AutoScrollWithContraint(int indexItem, int totalLength = 0)
        {
            // totalLength is used only when DataProvider is null; with neither available, nothing
            // happens. The view is reset to its start, moved by whole lines, and then held inside
            // the content by RestrictWithinBounds.
            int totalCount = 0;
            if (null == DataProvider)
            {
                if (totalLength == 0)
                {
                    return;
                }
                else
                {
                    totalCount = totalLength;
                }
            }
            else
            {
                totalCount = DataProvider.Count;
            }

            // An index past the end scrolls to the last item.
            indexItem = (indexItem > totalCount - 1 ? totalCount - 1 : indexItem);

            int singleLineCount = maxPerLine == 0 ? 1 : maxPerLine;
            int line = indexItem / singleLineCount;

            if (uiDraggablePanel != null)
            {
                bool vertical = uiDraggablePanel.canMoveVertically;
                bool horizontal = uiDraggablePanel.canMoveHorizontally;
                // Resetting first makes the MoveRelative below count from the start position.
                uiDraggablePanel.ResetPosition();

                float sign = 1f;

                // Vertical wins when both directions are allowed. Pivots outside the listed ones
                // keep sign 1 and count lines from the start.
                if (vertical)
                {
                    if (uiDraggablePanel.contentPivot == UIWidget.Pivot.Top ||
                        uiDraggablePanel.contentPivot == UIWidget.Pivot.TopLeft ||
                        uiDraggablePanel.contentPivot == UIWidget.Pivot.TopRight)
                    {
                        sign = 1f;
                    }
                    else if (uiDraggablePanel.contentPivot == UIWidget.Pivot.Bottom ||
                        uiDraggablePanel.contentPivot == UIWidget.Pivot.BottomLeft ||
                        uiDraggablePanel.contentPivot == UIWidget.Pivot.BottomRight)
                    {
                        sign = -1f;
                        // For bottom- or right-pivoted content, lines are counted from the far
                        // end, the last line's index less this one, and then clamped to 0.
                        line = (totalCount - 1) / singleLineCount - line;
                        if (line < 0)
                        {
                            line = 0;
                        }
                    }
                    uiDraggablePanel.MoveRelative(new Vector3(0, line * cellHeight * sign, 0));
                }
                else
                {
                    if (uiDraggablePanel.contentPivot == UIWidget.Pivot.Left ||
                        uiDraggablePanel.contentPivot == UIWidget.Pivot.TopLeft ||
                        uiDraggablePanel.contentPivot == UIWidget.Pivot.BottomLeft)
                    {
                        // Left-pivoted content scrolls forward by moving towards negative x.
                        sign = -1f;
                    }
                    else if (uiDraggablePanel.contentPivot == UIWidget.Pivot.Right ||
                        uiDraggablePanel.contentPivot == UIWidget.Pivot.BottomRight ||
                        uiDraggablePanel.contentPivot == UIWidget.Pivot.TopRight)
                    {
                        sign = 1f;
                        line = (totalCount - 1) / singleLineCount - line;
                        if (line < 0)
                        {
                            line = 0;
                        }
                    }
                    uiDraggablePanel.MoveRelative(new Vector3(line * cellWidth * sign, 0, 0));
                }
                // Clamps the jump to the content bounds, then refreshes the arrows and the centre
                // callback.
                uiDraggablePanel.RestrictWithinBounds(true, horizontal, vertical);
                DragFinished();
            }
        }

        /// <summary>
        /// get the current selected data
        /// </summary>
        public UIItemData GetCurrentSelectData()
        {
            // Reads the data entry at the selected slot's nIndex, or null when nothing is selected
            // or the list is shorter.
            if (null == mSelect)
            {
                return null;
            }
            int nIndex = mSelect.nIndex;

            if (DataProvider.Count <= nIndex)
            {
                return null;
            }

            return DataProvider[nIndex];
        }

        public int GetCurCenterSlot()
        {
            // Turns the distance between the content's leading edge and the clip centre into a
            // line index. Both the distance and centerLineSize are cut to int before dividing, so
            // 250.7 / 100.4 becomes 250 / 100 = 2. The result is clamped to 0 .. Count - 1, and 0
            // is returned when there is no data or scroll view, or for other movement modes.
            if (null == uiDraggablePanel || null == DataProvider || DataProvider.Count == 0)
            {
                return 0;
            }
            // The x and y of finalClipRegion are the clip centre in panel space.
            UIPanel uiPanel = uiDraggablePanel.GetComponent<UIPanel>();
            Vector4 clipRange = uiPanel.finalClipRegion;
            Bounds bounds = uiDraggablePanel.bounds;

            if (uiDraggablePanel.movement == UIScrollView.Movement.Horizontal)
            {
                return Math.Min(DataProvider.Count - 1, Math.Max((int)(clipRange.x - bounds.min.x) / (int)uiDraggablePanel.centerLineSize, 0));
            }
            else if (uiDraggablePanel.movement == UIScrollView.Movement.Vertical)
            {
                return Math.Min(DataProvider.Count - 1, Math.Max((int)(bounds.max.y - clipRange.y) / (int)uiDraggablePanel.centerLineSize, 0));
            }
            return 0;
        }

        public UIItemData GetCurCenterSlotData()
        {
            if (null == DataProvider)
            {
                return null;
            }
            // The centre line index is used directly as a data index.
            int index = GetCurCenterSlot();
            if (DataProvider.Count <= index)
            {
                return null;
            }
            return DataProvider[index];
        }

        public UIItemSlot GetUIItemSlot(int index)
        {
            // The index counts direct child slots, inactive ones included; an index past the end
            // gives null.
            List<UIItemSlot> slotList = getComponentsInChildren();
            if (index < slotList.Count)
            {
                return slotList[index];
            }
            return null;
        }

        public UIItemSlot GetCurCenterSlotItem()
        {
            // Returns null when the centre index has no data entry or no matching child slot.
            if (null == DataProvider)
            {
                return null;
            }

            int index = GetCurCenterSlot();

            if (DataProvider.Count <= index)
            {
                return null;
            }

            List<UIItemSlot> slotList = getComponentsInChildren();

            if (index < slotList.Count)
            {
                return slotList[index];
            }
            return null;
        }

        /// <summary>
        /// 滚动面板恢复到初始位置
        /// </summary>
        public void ResetScrollViewPosition()
        {
            if (uiDraggablePanel != null)
            {
                uiDraggablePanel.ResetPosition();
            }
        }

        /// <summary>
        /// 允许滚动面板滚动
        /// </summary>
        public void EnabledScrollView(bool isEnabled)
        {
            if (uiDraggablePanel != null)
            {
                uiDraggablePanel.enabled = isEnabled;
            }
        }

        /// <summary>
        /// Every scroll helper checks this for null first.
        /// </summary>
        UIScrollView uiDraggablePanel = null;

        /// <summary>
        /// Runs after user drags, springs, scrolls and refreshes. An empty grid hides both arrows
        /// and stops there; otherwise it reports the centre slot, sets both arrows and updates the
        /// scrollbars.
        /// </summary>
        public void DragFinished()
        {
            if (null == uiDraggablePanel || !bNeedDragBoxCollider)
            {
                return;
            }

            List<UIItemSlot> slotList = getComponentsInChildren();

            if (slotList.Count == 0)
            {
                if (_OnShowUpOrDown != null)
                {
                    _OnShowUpOrDown(true, false);
                    _OnShowUpOrDown(false, false);
                }
                return;
            }

            if (_OnCenterSelect != null)
            {
                int centerIndex = GetCurCenterSlot();
                // The centre index must exist both as data and as a child slot before the callback
                // fires.
                if (null != DataProvider && centerIndex < DataProvider.Count && centerIndex < slotList.Count)
                {
                    _OnCenterSelect(slotList[centerIndex]);
                }
            }

            if (_OnShowUpOrDown != null) //回调上下箭头是否显示
            {
                int lineMaxCellCount = maxPerLine == 0 ? 1 : maxPerLine;
                // A partly filled last line counts, as in the ceiling above. The arrow checks use
                // cellHeight only and so assume vertical scrolling.
                int lineCount = null == DataProvider ? 0 : (DataProvider.Count + lineMaxCellCount - 1) / lineMaxCellCount;

                // The up arrow shows once the content has moved more than half a cell, for example
                // past 50 with a cellHeight of 100.
                float half = (0.5f) * cellHeight;
                float lastRowHalfPos = (lineCount - 0.5f) * cellHeight;

                if (Mathf.Abs(uiDraggablePanel.gameObject.transform.localPosition.y) < half)
                {
                    _OnShowUpOrDown(true, false);
                }
                else
                {
                    _OnShowUpOrDown(true, true);
                }

                // The down arrow hides once the bottom of the view passes the middle of the last
                // line. Example: 5 lines of 100 hide it when offset + height > 450.
                if (Mathf.Abs(uiDraggablePanel.gameObject.transform.localPosition.y) + uiDraggablePanel.panel.height > lastRowHalfPos)
                {
                    _OnShowUpOrDown(false, false);
                }
                else
                {
                    _OnShowUpOrDown(false, true);
                }
            }

            // The scrollbars are refreshed because the content may have moved without a drag.
            uiDraggablePanel.UpdateScrollbars();
        }

    }
}
