/*
 * Defines the data a slot can hold and the slot component that shows one data item and its
 * selection state. UIItemData is an empty base, and the callback subclasses bundle a delegate with
 * its arguments. The grid gives each slot an nIndex and data, then sets IsSelected, which switches
 * the highlight sprite, its scale pulse and the on/off objects. Awake prepares those visuals in
 * their unselected state, and a click hands the slot back to the parent grid or table for
 * selection.
 */
using System;
using UnityEngine;
using ZalleVik;

namespace ZalleVik
{
    /// <summary>
    /// Slots store their data under this base type; GetItemData&lt;T&gt; casts with as, so asking
    /// for the wrong subtype gives null.
    /// </summary>
    [Serializable]
    public class UIItemData
    {
    }

    public class CallBackItemData : UIItemData
    {
        public delegate void CallBack();
        public CallBack _expandCB = null;

        public CallBackItemData(CallBack cb)
        {
            _expandCB = cb;
        }
    }

    public class CallBackItemDataUint1 : UIItemData
    {
        public delegate void CallBack(uint arg);
        public CallBack _expandCB = null;
        public uint _arg;
        public CallBackItemDataUint1(CallBack cb, uint arg)
        {
            _expandCB = cb;
            _arg = arg;
        }
    }

    public class CallBackItemDataUint1Bool1 : UIItemData
    {
        /// <summary>
        /// The delegate takes only the uint; _arg1 is kept as a separate field.
        /// </summary>
        public delegate void CallBack(uint arg);
        public CallBack _expandCB = null;
        public uint _arg0;
        public bool _arg1;

        public CallBackItemDataUint1Bool1(CallBack cb, uint arg0, bool arg1)
        {
            _expandCB = cb;
            _arg0 = arg0;
            _arg1 = arg1;
        }
    }

    public class UIItemSlot : DirtyNode
    {
        public GameObject bk;
        public UIWidget mSelectSprite;
        public GameObject m_SelectOnObj;
        public GameObject m_SelectOffObj;
        public bool instantTween = false;
        [HideInInspector]
        public int nIndex = -1;
        public enum ScaleSelectSpriteStyle
        {
            None = 0,
            once = 1,
            PingPong = 2,
            Loop = 3,
        }
        /// <summary>
        /// Chooses how the select sprite's scale tween repeats; None removes the tween.
        /// </summary>
        public ScaleSelectSpriteStyle SelectSpriteScaleStyle = ScaleSelectSpriteStyle.PingPong;
        private TweenScale m_tweenScale = null;
        private UIItemData m_itemData;

        private bool m_isSelected = false;

        public bool IsSelected
        {
            get
            {
                return m_isSelected;
            }
            // The visual handler runs on every assignment, even when the value is unchanged, so
            // setting false always forces the unselected look; the flag is stored after the
            // handler runs.
            set
            {
                if (value)
                {
                    OnSelected();
                }
                else
                {
                    UnSelected();
                }

                m_isSelected = value;
            }
        }

        public T GetItemData<T>() where T : UIItemData
        {
            return m_itemData as T;
        }

        protected virtual void Awake()
        {
            if (mSelectSprite != null)
            {
                // With style None, any existing scale tween is removed so selection never pulses.
                // An existing tween under another style is reused.
                if (ScaleSelectSpriteStyle.None == SelectSpriteScaleStyle)
                {
                    if (mSelectSprite.gameObject.GetComponent<TweenScale>() != null)
                    {
                        m_tweenScale = null;
                        UnityEngine.Object.Destroy(mSelectSprite.gameObject.GetComponent<TweenScale>());
                    }
                }
                else if(mSelectSprite.gameObject.GetComponent<TweenScale>() == null) // 如果没有,则设置tween 动画
                {
                    m_tweenScale = mSelectSprite.gameObject.AddComponent<TweenScale>();
                    m_tweenScale.from = new Vector3(1, 1, 1);

                    // The scale grows the sprite by 2 pixels on each side: a width of 80 gives 4 /
                    // 80 + 1 = 1.05, so the sprite is 84 wide at its peak. A zero size keeps 1.05.
                    float xRatio = 1.05f;
                    float yRatio = 1.05f;

                    if (mSelectSprite.width != 0)
                    {
                        xRatio = (4.0f / mSelectSprite.width) + 1.0f;
                    }

                    if (mSelectSprite.height != 0)
                    {
                        yRatio = (4.0f / mSelectSprite.height) + 1.0f;
                    }
                    // 默认为增加2个像素
                    m_tweenScale.to = new Vector3(xRatio, yRatio, 1);
                    m_tweenScale.duration = 0.5f;
                }
                else
                {
                    m_tweenScale = mSelectSprite.gameObject.GetComponent<TweenScale>();
                }

                // None never reaches this point with a tween, because that branch leaves
                // m_tweenScale null, so only the three repeating styles are mapped.
                if(m_tweenScale != null)
                {
                    switch (SelectSpriteScaleStyle)
                    {
                        case ScaleSelectSpriteStyle.once:
                            m_tweenScale.style = UITweener.Style.Once;
                            break;
                        case ScaleSelectSpriteStyle.PingPong:
                            m_tweenScale.style = UITweener.Style.PingPong;
                            break;
                        case ScaleSelectSpriteStyle.Loop:
                            m_tweenScale.style = UITweener.Style.Loop;
                            break;
                    }
                }

                // Instant mode hides the sprite object; otherwise the sprite stays active at zero
                // alpha so it can fade in.
                if (instantTween)
                {
                    NGUITools.SetActive(mSelectSprite.gameObject, false);
                }
                else
                {
                    mSelectSprite.alpha = 0f;
                }
            }

            // Both objects start in their unselected state.
            if (m_SelectOnObj != null)
            {
                m_SelectOnObj.SetActive(false);
            }
            if (m_SelectOffObj != null)
            {
                m_SelectOffObj.SetActive(true);
            }
        }

        /// <summary>
        /// Forces the unselected visuals; the grid calls this on each freshly cloned slot.
        /// </summary>
        public void ResetItem()
        {
            IsSelected = false;
        }

        protected override void OnReset()
        {
            // Slots at nIndex -1 or below are hidden.
            if(nIndex <= -1)
            {
                NGUITools.SetActive(gameObject, false);
            }
            else
            {
                // The background is hidden on odd indices to give alternating rows.
                if (bk != null)
                {
                    bk.gameObject.SetActive(nIndex % 2 == 0);
                }
                 
            }
        }

        /// <summary>
        /// The base only stores the reference; the grid marks the slot dirty right after calling
        /// this.
        /// </summary>
        public virtual void SetItemData(UIItemData itemData)
        {
            m_itemData = itemData;
        }

        protected virtual void UnSelected()
        {
            // Stops the pulse and hides the sprite, either at once or by a 0.15 s fade to zero
            // alpha, then switches the on/off objects back.
            if (mSelectSprite != null)
            {
                if (m_tweenScale)
                {
                    m_tweenScale.enabled = false;
                }
                if (instantTween)
                {
                    NGUITools.SetActive(mSelectSprite.gameObject, false);
                }
                else
                {
                    TweenAlpha.Begin(mSelectSprite.gameObject, 0.15f, 0);
                }
            }

            if (m_SelectOnObj != null)
            {
                m_SelectOnObj.SetActive(false);
            }

            if (m_SelectOffObj != null)
            {
                m_SelectOffObj.SetActive(true);
            }
        }

        protected virtual void OnSelected()
        {
            if (mSelectSprite != null)
            {
                // Enabling and playing the tween starts the pulse; UnSelected disables it again.
                if (m_tweenScale)
                {
                    m_tweenScale.enabled = true;
                    m_tweenScale.Play(true);
                    m_tweenScale.ForceRestart();
                }
                if (instantTween)
                {
                    NGUITools.SetActive(mSelectSprite.gameObject, true);
                }
                else
                {
                    TweenAlpha.Begin(mSelectSprite.gameObject, 0.15f, 1);
                }
            }

            if (m_SelectOnObj != null)
            {
                m_SelectOnObj.SetActive(true);
            }

            if (m_SelectOffObj != null)
            {
                m_SelectOffObj.SetActive(false);
            }
        }

		/// <summary>
		/// Allows selection by default; the grid's SelectItem setter and its index searches check
		/// this before accepting a slot.
		/// </summary>
		public virtual bool CanSelect()
		{
			return true;
		}

        public virtual void OnClickItem()
        {
            // Looks only at the direct parent: a UIItemGrid there takes the selection, failing
            // that a UIItemSlotTable does, and with neither the click does nothing.
            var grid = gameObject.transform.parent.GetComponent<UIItemGrid>();
            if (grid != null)
            {
                grid.SelectItemSlot(this);
            }
            else
            {
                var uiSlotTabel = gameObject.transform.parent.GetComponent<UIItemSlotTable>();
                if (uiSlotTabel != null)
                {
                    uiSlotTabel.SelectItemSlot(this);
                }
            }
        }
    }

}
