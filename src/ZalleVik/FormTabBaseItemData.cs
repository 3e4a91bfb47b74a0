using System.Collections.Generic;

namespace ZalleVik
{
    /// <summary>
    /// A row of the tab table: the tab of a table form, the child view it shows and its name.
    /// </summary>
    public class FormTabBaseItemData : UIItemData
    {
        public static Dictionary<uint, FormTabItemData> mTemplateList = new Dictionary<uint, FormTabItemData>();

        /// <summary>The tab's FUNC_FORM_ARG, also its function in FunctionLockDef.</summary>
        public uint nFormId;
        /// <summary>Prefab name of the child view.</summary>
        public string sFormName;
        /// <summary>Language id of the tab's caption.</summary>
        public uint nNameId;

        public static FormTabItemData GetEntry(uint id)
        {
            FormTabItemData data;
            return mTemplateList.TryGetValue(id, out data) ? data : null;
        }
    }
}
