using UnityEngine;

namespace ZalleVik
{
    /// <summary>
    /// A foldable row of a table: a category slot with the grid of its entries below it; the
    /// background grows over the entries while the row is open.
    /// </summary>
    public class UITableItemGrid : UIItemSlot
    {
        public delegate void OnSelectTableItem(UITableItemGrid item);

        public OnSelectTableItem _OnSelectTableItem;
        public int m_Category;
        public bool m_IsFoldActive = false;
        public UIItemGrid m_Grid;
        public UITable m_table;
        public UIWidget m_bg;
        /// <summary>Height of the background with the row closed.</summary>
        public float m_bg_height;
        /// <summary>Shown while the row is open; m_InActiveObjs while it is closed.</summary>
        public GameObject m_ActiveObjs;
        public GameObject m_InActiveObjs;

        /// <summary>
        /// Height of the entries in the grid: its lines of active slots times the cell height.
        /// </summary>
        public float GetHeightOfAllChildren()
        {
            int count = m_Grid.getComponentsInChildren(false).Count;
            int perLine = m_Grid.maxPerLine == 0 ? 1 : m_Grid.maxPerLine;
            int lines = (count + perLine - 1) / perLine;
            return lines * m_Grid.cellHeight;
        }
    }
}
