/*
 * A form that owns child forms shown one at a time as tabs, keyed both by name and by
 * FUNC_FORM_ARG. Children come from AddView, which reuses a descendant of the same name or takes a
 * form from the FormManager cache, parents it, offsets its panel depths and leaves it hidden.
 * SetNextTable requests a switch and SwitchTable carries it out, either at once or on the next
 * Update, by exiting the current child, entering the next and rebuilding the tab grid. Only the
 * root, the form with no mParent, may open or close, and it also stores the must-close flag. Tab
 * clicks arrive through OnSelectTab as forced immediate switches.
 */
namespace ZalleVik
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class TableForm : AnimationForm
    {
        /// <summary>
        /// Set by AddView and AddChild(type); a form without it counts as the root for Open, Close
        /// and IsMustClose. It is separate from the Parent property, which AddChild(string) sets.
        /// </summary>
        private TableForm mParent;

        /// <summary>
        /// Maps tab types to children; SetNextTable(type) acts only on types registered here.
        /// </summary>
        protected Dictionary<FUNC_FORM_ARG, TableForm> mChildrenId = new Dictionary<FUNC_FORM_ARG, TableForm>();
        /// <summary>
        /// Holds tab entries in the order they were added; ResetFormTab builds the grid from them,
        /// and RemoveChild drops those whose form name it removes.
        /// </summary>
        protected List<FormTabItemData> mFormTabData = new List<FormTabItemData>();
        public FUNC_FORM_ARG mOpenView { get; set; }
        public UIToggle m_tgMyTab;
        public UIItemGrid m_gridTab;
        private List<UIItemSlot> m_TabSlotList;

        protected Dictionary<string, TableForm> mChildren = new Dictionary<string, TableForm>();

        public string CurrentTable { get; set; }
        /// <summary>
        /// Name of the child for the next SwitchTable to switch to; empty means nothing is queued.
        /// </summary>
        protected string mNextTable = string.Empty;

        public GameObject ChildContainer;
        public TableForm Parent { get; set; }
        public string KeyName { get; set; }

        // true if force closing, other can not show the table!!!
        // only support set in root!!!
        public override bool IsMustClose
        {
            get
            {
                // Unity's object conversion makes this false when mParent is unset or destroyed;
                // otherwise the call recurses to the root, so every level reads and writes the
                // same flag.
                if (mParent)
                {
                    return mParent.IsMustClose;
                }
                return base.IsMustClose;
            }
            set
            {
                if (mParent)
                {
                    mParent.IsMustClose = value;
                }
                else
                {
                    base.IsMustClose = value;
                }
            }
        }

        public override void SetupArg(FormParamter p)
        {
            base.SetupArg(p);

            // Arguments reach the sub-form only when it was added under that name. The child is
            // briefly activated so Unity can run its Awake if it has never been active, then
            // hidden again, and Dirty(false) is called on it.
            if (p.mSubFormName != null)
            {
                if (mChildren.ContainsKey(p.mSubFormName))
                {
                    NGUITools.SetActive(mChildren[p.mSubFormName].gameObject, true);
                    mChildren[p.mSubFormName].SetupArg(p.mSubFormParamter);
                    NGUITools.SetActive(mChildren[p.mSubFormName].gameObject, false);
                    mChildren[p.mSubFormName].Dirty(false);
                }
            }
        }

        public TableForm()
        {
            CurrentTable = string.Empty;
        }

        protected override void Awake()
        {
            base.Awake();
            
            // The grid starts on its first slot and reports clicks to OnSelectTab.
            if (m_gridTab != null)
            {
                m_gridTab.AutoSelect = true;
                m_gridTab.SelectIndex = 0;
                m_gridTab._OnSelect = OnSelectTab;
            }
        }

        #region open/close

        public override void Open()
        {
            // A child form logs an error instead of opening, and a root that is already open is
            // left alone.
            if (null == mParent)
            {
                if (IsClosed())
                {
                    OnEnter();
                }
            }
            else
            {
                Debug.LogError("only root can open.");
            }
        }
        public override void Close()
        {
            if (null == mParent)
            {
                if (!IsClosed())
                {
                    OnExit();
                }
            }
            else
            {
                Debug.LogError("only root can close.");
            }
        }

        public TableForm AddView(string prefabPathName)
        {
            // Matching by GameObject name, inactive descendants included, works because each form
            // added here is renamed to its prefab path below; a match is returned without its
            // parent fields being touched.
            TableForm[] oldForms = gameObject.GetComponentsInChildren<TableForm>(true);
            for (int i = 0; i < oldForms.Length; i++)
            {
                if (oldForms[i].gameObject.name == prefabPathName)
                {
                    return oldForms[i];
                }
            }

            Form form = FormManager.Instance.GetFreeInCache(prefabPathName);
            if (form != null)
            {
                form.gameObject.transform.parent = gameObject.transform;
                form.gameObject.transform.localScale = new Vector3(1, 1, 1);
                form.gameObject.transform.localPosition = new Vector3(0, 0, 0);

                // Child panel depths are offset by this form's own UIPanel depth, so a child panel
                // at depth 2 under a form at depth 10 ends at 12; this form needs a UIPanel
                // component.
                int nSelfDepth = gameObject.GetComponent<UIPanel>().depth;
                UIPanel[] childPanels = form.GetComponentsInChildren<UIPanel>(true);
                for (int i = 0; i < childPanels.Length; i++)
                {
                    childPanels[i].depth += nSelfDepth;
                }
                form.gameObject.name = prefabPathName;
                (form as TableForm).mParent = this;
            }
            // Returns null when the cache had no free form or the form is not a TableForm.
            return form as TableForm;
        }

        public void AddChild(FUNC_FORM_ARG type, FormTabEnableCheckFunc EnableFunc = null)
        {
            // Tab types with no table entry or no view are ignored, leaving no child or tab.
            FormTabItemData tabData = FormTabItemData.GetEntry((uint)type);
            if (tabData == null)
                return;

            TableForm childForm = AddChild(tabData.sFormName, true);
            if (childForm == null)
                return;
            // A type added twice overwrites its mChildrenId entry but gets a second mFormTabData
            // entry; the first type ever added becomes mOpenView, the tab that OnOpen opens.
            mChildrenId[type] = childForm;

            // The tab entry records this form and the enable check that ResetFormTab calls before
            // it shows the tab.
            tabData.mParentForm = this;
            tabData.mEnableCheckFunc = EnableFunc;

            if (mFormTabData.Count == 0)
            {
                mOpenView = type;
            }
            mFormTabData.Add(tabData);

            childForm.mParent = this;
        }

        public string GetChildName(FUNC_FORM_ARG type)
        {
            // Returns an empty string when the type was never added or has no table entry.
            if (mChildrenId.ContainsKey(type))
            {
                FormTabItemData tabData = FormTabItemData.GetEntry((uint)type);
                if (tabData == null)
                    return string.Empty;

                return tabData.sFormName;
            }

            return string.Empty;
        }

        /// <summary>
        /// A name that is already registered returns the existing form unchanged. A new form is
        /// recorded under its name, moved under ChildContainer (or this form) when bNewPos is true,
        /// and deactivated until SwitchTable enters it.
        /// </summary>
        public TableForm AddChild(string keyname, bool bNewPos = true)
        {
            TableForm form = AddView(keyname);
            if (form != null && !mChildren.ContainsKey(keyname))
            {
                form.Parent = this;
                form.KeyName = keyname;
                mChildren.Add(keyname, form);
                if (bNewPos)
                {
                    form.gameObject.transform.parent = (ChildContainer == null ? gameObject.transform : ChildContainer.transform);
                }
                form.gameObject.SetActive(false);
            }
            return form;
        }
        /// <summary>
        /// Detaching before Destroy takes the object out of the hierarchy right away, since Destroy
        /// only acts at frame end; clearing CurrentTable and a queued mNextTable, dropping its tab
        /// types and rebuilding the tab grid keeps the lookups and tab clicks from hitting the
        /// removed key.
        /// </summary>
        public void RemoveChild(string keyname)
        {
            if (mChildren.ContainsKey(keyname))
            {
                mChildren[keyname].gameObject.transform.parent = null;
                UnityEngine.Object.Destroy(mChildren[keyname].gameObject);
                mChildren.Remove(keyname);
                if (keyname == CurrentTable)
                {
                    CurrentTable = string.Empty;
                }
                if (keyname == mNextTable)
                {
                    mNextTable = string.Empty;
                }
                // FindAll returns a separate list, so removing entries from mFormTabData inside
                // the loop does not disturb the iteration.
                foreach (FormTabItemData data in mFormTabData.FindAll(d => d.sFormName == keyname))
                {
                    mChildrenId.Remove((FUNC_FORM_ARG)data.nFormId);
                    mFormTabData.Remove(data);
                }
                ResetFormTab(false);
            }
        }
        /// <summary>
        /// Types never passed to AddChild(type) are ignored.
        /// </summary>
        public virtual void SetNextTable(FUNC_FORM_ARG type, bool isImme = false, bool isForce = false)
        {
            if (!mChildrenId.ContainsKey(type))
                return;

            FormTabItemData itemData = FormTabItemData.GetEntry((uint)type);
            if (itemData != null)
            {
                SetNextTable(itemData.sFormName, isImme, isForce);
            }
        }

        private bool bForceSwitchTable = false;
        public virtual void SetNextTable(string keyname, bool isImme = false, bool isForce = false)
        {
            // The force flag is stored on every call, even when nothing gets queued; the next
            // SwitchTable that has a queued name consumes it.
            bForceSwitchTable = isForce;
            // An immediate request queues the name and switches within this call, without checking
            // that the name is a known child.
            if (isImme)
            {
                mNextTable = keyname;
                SwitchTable();
            }
            else if (mChildren.ContainsKey(keyname))
            {
                // ignored when params of arg are the same
                // mNextTable is saving the arg
                if (keyname != CurrentTable || mNextTable != keyname)
                {
                    // Example: with CurrentTable and mNextTable both "A", a repeat request for "A"
                    // leaves the queue as it is; names not among the children never reach here.
                    mNextTable = keyname;
                }
            }
        }
        protected void SwitchTable()
        {
            if (mNextTable != string.Empty)
            {
                // A request for the child already shown is discarded unless forced; once a switch
                // proceeds, the force flag is reset.
                if (CurrentTable == mNextTable && !bForceSwitchTable)
                {
                    mNextTable = string.Empty;
                    return;
                }
                else
                    bForceSwitchTable = false;

                // The outgoing child exits before CurrentTable changes, and the incoming one
                // enters after. The grid is then rebuilt so that only mOpenView, if present, is
                // selected.
                if (CurrentTable != string.Empty)
                {
                    mChildren[CurrentTable].OnExit();
                }
                CurrentTable = mNextTable;
                mNextTable = string.Empty;
                mChildren[CurrentTable].OnEnter();
                ResetFormTab(false);

                // After each switch, the hero's tutorial component, when present, is asked to
                // check forms again.
                if (Hero.MyHero != null && Hero.MyHero.Controller != null)
                {
                    Hero.MyHero.Controller.m_TutorialComponent.CheckForm();
                }
            }
        }

        #endregion
        #region enter/exit

        /// <summary>
        /// Re-entering restores whichever child was current before, if any.
        /// </summary>
        private void OnEnter()
        {
            if (m_tgMyTab != null)
                m_tgMyTab.value = true;

            base.Open();
            if (mChildren.ContainsKey(CurrentTable))
            {
                mChildren[CurrentTable].OnEnter();
            }
        }

        protected override void OnReset()
        {
            base.OnReset();
            ResetFormTab();
        }

        /// <summary>
        /// Opening always switches at once to mOpenView, which is the first tab added or the last
        /// tab clicked.
        /// </summary>
        protected override void OnOpen()
        {
            base.OnOpen();
            SetNextTable(mOpenView, true);
        }

        private void OnExit()
        {
            base.Close();
        }
        /// <summary>
        /// The current child exits before this form's own close logic runs.
        /// </summary>
        protected override void OnClose()
        {
            if (mChildren.ContainsKey(CurrentTable))
            {
                mChildren[CurrentTable].OnExit();
            }

            base.OnClose();
        }

        #endregion enter/exit
        
        protected override void Update()
        {
            base.Update();
            // Picks up switches queued by SetNextTable without isImme, at most one per frame.
            SwitchTable();
        }

        /// <summary>
        /// Compares only the direct current child, not deeper levels.
        /// </summary>
        public bool IsActiveTable(TableForm tableForm)
        {
            if (!gameObject.activeSelf)
            {
                return false;
            }
            if (CurrentTable == string.Empty)
            {
                return false;
            }

            return mChildren[CurrentTable] == tableForm ? true : false;
        }

        public TableForm GetCurTable()
        {
            if (CurrentTable != string.Empty)
            {
                return mChildren[CurrentTable];
            }
            return null;
        }

        public TableForm GetTable(string name)
        {
            if (mChildren.ContainsKey(name))
                return mChildren[name];

            return null;
        }

        public TableForm GetParentTable()
        {
            // Uses the Parent property set by AddChild(string), not mParent.
            return this.Parent.GetComponent<TableForm>();
        }

        protected static Dictionary<FUNC_FORM_ARG, string> mDicChildViewNames = new Dictionary<FUNC_FORM_ARG, string> {};

        public delegate bool FormTabEnableCheckFunc();

        #region form tab

        /// <summary>
        /// Skips tabs whose FunctionLockDef entry has bEnable 0 and tabs whose enable check returns
        /// false. The selection is mOpenView's position among the kept tabs; when it is absent,
        /// dirty selects index 0 and false leaves -1. Entries are appended to the grid's
        /// InitDataProvider, so indices count anything already in it. With tabs A (locked), B and
        /// C, mOpenView C and an empty list, C lands at index 1.
        /// </summary>
        private void ResetFormTab(bool dirty = true)
        {
            if (m_gridTab != null)
            {
                List<UIItemData> newData = m_gridTab.InitDataProvider;

                int nCurrentIndex = dirty ? 0 : -1;
                for (int i = 0; i < mFormTabData.Count; ++i)
                {
                    FormTabItemData data = mFormTabData[i];

                    FunctionLockDef funcLock;
                    if (FunctionLockDef.mTemplateList.TryGetValue(data.nFormId, out funcLock))
                    {
                        if (funcLock.bEnable == 0u)
                        {
                            continue;
                        }
                    }

                    // check
                    if (data.mEnableCheckFunc != null && !data.mEnableCheckFunc())
                    {
                        continue;
                    }

                    if (data.nFormId == (uint)mOpenView)
                    {
                        nCurrentIndex = newData.Count;
                    }

                    newData.Add(data);
                }

                m_gridTab.SelectIndex = nCurrentIndex;
                m_gridTab.DataProvider = newData;

                // The slots are cached for RefreshRedDot.
                m_TabSlotList = m_gridTab.getComponentsInChildren(true);
            }
        }

        private void OnSelectTab(UIItemSlot slot)
        {
            if (slot == null)
                return;

            FormTabItemData item = slot.GetItemData<FormTabItemData>();
            if (item == null)
                return;

            // Clicking the tab that is already open does nothing; another tab becomes mOpenView
            // and is switched to at once, forced.
            if (item.nFormId != (uint)mOpenView)
            {
                mOpenView = (FUNC_FORM_ARG)item.nFormId;
                SetNextTable(item.sFormName, true, true);
            }
        }

        protected override void RefreshRedDot()
        {
            base.RefreshRedDot();

            if (m_TabSlotList != null)
            {
                // Each cached slot is cast to FormTabBaseItemSlot before its red dot is reset.
                for (int i = 0; i < m_TabSlotList.Count; i++)
                {
                    (m_TabSlotList[i] as FormTabBaseItemSlot).ResetRedDot();
                }
            }
        }

        #endregion

        /// <summary>
        /// Walks down the chain of current children, so a match at any depth counts while this form
        /// is active.
        /// </summary>
        public virtual bool IsActiveTableForm(FormType formType)
        {
            if (!gameObject.activeSelf)
            {
                return false;
            }

            if (formType == GetFormType())
                return true;

            if (CurrentTable == string.Empty)
            {
                return false;
            }

            if (mChildren[CurrentTable].GetFormType() == formType)
                return true;

            return mChildren[CurrentTable].IsActiveTableForm(formType);
        }

        #region Animation
        /// <summary>
        /// 是否正在播放动画（打开，关闭）
        /// </summary>
        /// <returns></returns>
        public override bool IsPlayingAnimation()
        {
            // Reports an animation while this form, or recursively its current child, is playing
            // one.
            if (base.IsPlayingAnimation())
            {
                return true;
            }

            if (CurrentTable == string.Empty)
            {
                return false;
            }
            return mChildren[CurrentTable].IsPlayingAnimation();
        }
        #endregion
    }

    #region FormTabData

    public class FormTabItemData : FormTabBaseItemData
    {
        /// <summary>
        /// Filled in by AddChild(type): the owning form and the optional check that ResetFormTab
        /// uses to hide the tab.
        /// </summary>
        public TableForm mParentForm;
        public TableForm.FormTabEnableCheckFunc mEnableCheckFunc;
    }
    #endregion
}
