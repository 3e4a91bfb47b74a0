namespace ZalleVik
{
    /// <summary>
    /// A table laid out from item slots, one of which is selected at a time.
    /// </summary>
    public class UIItemSlotTable : UITable
    {
        private UIItemSlot mSelect = null;

        /// <summary>
        /// Selects the slot and unselects the one before; a slot that cannot be selected is ignored.
        /// </summary>
        public void SelectItemSlot(UIItemSlot selectItem)
        {
            if (selectItem == null || !selectItem.CanSelect() || selectItem == mSelect)
            {
                return;
            }
            if (mSelect != null)
            {
                mSelect.IsSelected = false;
            }
            mSelect = selectItem;
            mSelect.IsSelected = true;
        }
    }
}
