namespace ZalleVik
{
    /// <summary>
    /// A tab in the tab strip of a table form: shows the caption of its tab table row.
    /// </summary>
    public class FormTabBaseItemSlot : UIItemSlot
    {
        public UILabel m_lblName;

        protected override void OnReset()
        {
            base.OnReset();
            FormTabBaseItemData data = GetItemData<FormTabBaseItemData>();
            if (m_lblName != null && data != null)
            {
                m_lblName.text = DataManager.GetStringLangById(data.nNameId);
            }
        }

        /// <summary>
        /// Redraws the tab; a tab strip whose tabs carry red dots sets them here.
        /// </summary>
        public virtual void ResetRedDot()
        {
            Dirty(true);
        }
    }
}
