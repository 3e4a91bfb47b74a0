using System.Collections.Generic;
using UnityEngine;

namespace ZalleVik
{
    /// <summary>
    /// Builds forms from their views (by prefab name, under the UI root) and keeps the closed ones
    /// in a cache for reuse.
    /// </summary>
    public class FormManager : MonoBehaviour
    {
        public static FormManager Instance;

        /// <summary>Folder of the form views under Resources.</summary>
        public const string UI_PATH = "UI/";

        public Camera m_UiCamera;

        private Dictionary<string, List<Form>> mFreeForms = new Dictionary<string, List<Form>>();
        private List<Form> mForms = new List<Form>();
        private Dictionary<Form, UITweener[]> mViewTweens = new Dictionary<Form, UITweener[]>();

        public bool IsClearingAll { get; private set; }

        /// <summary>The layer the UI is drawn on.</summary>
        public int ActiveLayerMask
        {
            get { return gameObject.layer; }
        }

        void Awake()
        {
            Instance = this;
        }

        public Camera GetUiCamera()
        {
            return m_UiCamera;
        }

        /// <summary>
        /// A closed form built from this view, taken from the cache or built now; null when no view
        /// has that name.
        /// </summary>
        public Form GetFreeInCache(string prefabName)
        {
            List<Form> free;
            if (mFreeForms.TryGetValue(prefabName, out free))
            {
                free.RemoveAll(f => f == null);
                if (free.Count > 0)
                {
                    Form cached = free[free.Count - 1];
                    free.RemoveAt(free.Count - 1);
                    ReplayView(cached);
                    return cached;
                }
            }

            GameObject prefab = Resources.Load<GameObject>(UI_PATH + prefabName);
            if (prefab == null)
            {
                Debug.LogError("FormManager: no view " + prefabName);
                return null;
            }
            GameObject go = NGUITools.AddChild(gameObject, prefab);
            go.name = prefabName;
            Form form = go.GetComponent<Form>();
            if (form != null)
            {
                mForms.Add(form);
                mViewTweens[form] = System.Array.FindAll(go.GetComponentsInChildren<UITweener>(true), t => t.enabled);
            }
            return form;
        }

        /// <summary>
        /// A form taken from the cache comes out as a new one from its view would: shown, with the
        /// tweens that its view plays from the start playing again.
        /// </summary>
        private void ReplayView(Form form)
        {
            NGUITools.SetActive(form.gameObject, true);
            UITweener[] tweens;
            if (mViewTweens.TryGetValue(form, out tweens))
            {
                foreach (UITweener tween in tweens)
                {
                    tween.ResetToBeginning();
                    tween.enabled = true;
                }
            }
        }

        /// <summary>Hides a closed form and keeps it for the next GetFreeInCache of its view.</summary>
        public void RemoveForm(Form form)
        {
            if (form == null)
            {
                return;
            }
            NGUITools.SetActive(form.gameObject, false);
            List<Form> free;
            if (!mFreeForms.TryGetValue(form.gameObject.name, out free))
            {
                free = new List<Form>();
                mFreeForms[form.gameObject.name] = free;
            }
            if (!free.Contains(form))
            {
                free.Add(form);
            }
        }

        public void ForgetForm(Form form)
        {
            mForms.Remove(form);
            mViewTweens.Remove(form);
            foreach (List<Form> free in mFreeForms.Values)
            {
                free.Remove(form);
            }
        }

        public List<Form> GetOpenForms(FormType type)
        {
            return mForms.FindAll(f => f != null && !f.IsClosed() && f.GetFormType() == type);
        }

        public void CloseForms(FormType type, bool bImmediately)
        {
            IsClearingAll = bImmediately;
            foreach (Form form in GetOpenForms(type))
            {
                form.SafeClose();
            }
            IsClearingAll = false;
        }
    }
}
