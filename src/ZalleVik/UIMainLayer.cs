using UnityEngine;

namespace ZalleVik
{
    /// <summary>
    /// The main UI layer: opens forms by the name of their view.
    /// </summary>
    public class UIMainLayer : MonoBehaviour
    {
        public static UIMainLayer Instance;

        void Awake()
        {
            Instance = this;
        }

        public Form PushForm(string prefabName, FormParamter param = null)
        {
            Form form = FormManager.Instance.GetFreeInCache(prefabName);
            if (form == null)
            {
                return null;
            }
            if (param != null)
            {
                form.SetupArg(param);
            }
            form.Open();
            return form;
        }
    }
}
