using UnityEngine;

namespace ZalleVik
{
    /// <summary>
    /// A window of the UI. FormManager builds it from its view and keeps it in a cache while it is
    /// closed; it receives MP events while it lives.
    /// </summary>
    public class Form : DirtyNode
    {
        public bool m_bReceiveHeroAttrChange = false;

        private bool mIsClosed = true;
        private bool mSubscribed = false;

        public virtual bool IsMustClose { get; set; }

        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }

        private void OnEnable()
        {
            if (!mSubscribed)
            {
                mSubscribed = true;
                MPEventManager.Instance.AddEventHandlerOfObj(this, OnMPEventHandler);
            }
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
            if (mSubscribed && MPEventManager.Instance != null)
            {
                MPEventManager.Instance.onMPEvent -= OnMPEventHandler;
            }
            if (FormManager.Instance != null)
            {
                FormManager.Instance.ForgetForm(this);
            }
        }

        public virtual FormType GetFormType()
        {
            return FormType.FORM_TYPE_NONE;
        }

        public virtual bool IsNeedSetLayer()
        {
            return true;
        }

        public virtual void SetupArg(FormParamter p)
        {
        }

        public virtual void Open()
        {
            mIsClosed = false;
            NGUITools.SetActive(gameObject, true);
            OnOpen();
        }

        public virtual void ReOpen()
        {
            Dirty(true);
        }

        /// <summary>Gives the form back to the cache; one that was opened is told OnClose first.</summary>
        public virtual void Close()
        {
            if (!IsClosed())
            {
                OnClose();
            }
            FormManager.Instance.RemoveForm(this);
        }

        public virtual bool IsClosed()
        {
            return mIsClosed;
        }

        public void SafeClose()
        {
            if (this != null && !IsClosed())
            {
                Close();
            }
        }

        /// <summary>Closes every open form of this type; with bImmediately none waits for an exit animation.</summary>
        public static void SafeClose(FormType type, bool bImmediately = false)
        {
            FormManager.Instance.CloseForms(type, bImmediately);
        }

        protected virtual void OnOpen()
        {
            Dirty(true);
        }

        protected virtual void OnClose()
        {
            mIsClosed = true;
        }

        protected virtual void OnMPEventHandler(MPEventArgs args)
        {
        }

        protected virtual void myOnAttrDataChanged(uint type)
        {
        }

        protected virtual void RefreshRedDot()
        {
        }
    }
}
