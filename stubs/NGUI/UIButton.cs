// Stand-in replacement for the NGUI UI library (not NGUI): the controls. Each answers NGUI's event
// messages (OnClick, OnPress, OnHover, OnDrag...) sent by UICamera, keeps its value, and calls its
// EventDelegate lists (onClick / onChange / onSubmit) with the static `current` set to itself.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Tints a widget by state: normal, hovered, pressed, disabled.</summary>
public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public GameObject tweenTarget;
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.grey;

    [NonSerialized] protected Color mDefaultColor;
    [NonSerialized] protected bool mInitDone;
    [NonSerialized] protected UIWidget mWidget;
    [NonSerialized] protected State mState = State.Normal;

    public State state { get { return mState; } set { SetState(value, false); } }

    /// <summary>The target widget's colour when the control is in its normal state.</summary>
    public Color defaultColor
    {
        get { if (!mInitDone) OnInit(); return mDefaultColor; }
        set
        {
            if (!mInitDone) OnInit();
            mDefaultColor = value;
            if (mState == State.Normal && mWidget != null) mWidget.color = value;
        }
    }

    public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }

    protected virtual void OnInit()
    {
        mInitDone = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        mWidget = tweenTarget.GetComponent<UIWidget>();
        mDefaultColor = mWidget != null ? mWidget.color : Color.white;
    }

    protected virtual void OnEnable()
    {
        if (!mInitDone) OnInit();
        SetState(isEnabled ? (UICamera.hoveredObject == gameObject ? State.Hover : State.Normal) : State.Disabled, true);
    }

    protected virtual void OnDisable()
    {
        if (mInitDone && tweenTarget != null) SetState(State.Normal, true);
    }

    protected virtual void OnHover(bool isOver)
    {
        if (!isEnabled) return;
        SetState(isOver ? State.Hover : State.Normal, false);
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (!isEnabled) return;
        if (isPressed) SetState(State.Pressed, false);
        else SetState(UICamera.hoveredObject == gameObject ? State.Hover : State.Normal, false);
    }

    public virtual void SetState(State state, bool instant)
    {
        if (!mInitDone || mWidget == null) OnInit();
        if (mState == state) return;
        mState = state;
        UpdateColor(instant);
    }

    /// <summary>Gives the target widget the colour of the current state.</summary>
    public void UpdateColor(bool instant)
    {
        if (mWidget == null) return;
        switch (mState)
        {
            case State.Hover: mWidget.color = hover; break;
            case State.Pressed: mWidget.color = pressed; break;
            case State.Disabled: mWidget.color = disabledColor; break;
            default: mWidget.color = mDefaultColor; break;
        }
    }
}

/// <summary>A clickable control: OnClick calls onClick (with UIButton.current set) while it is enabled,
/// and the target sprite shows the sprite of the state.</summary>
public class UIButton : UIButtonColor
{
    public static UIButton current;

    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    [SerializeField] string mNormalSprite;
    [SerializeField] bool mIsEnabled = true;
    [NonSerialized] UISprite mSprite;

    /// <summary>Off: the button shows its disabled state and ignores clicks (UICamera.Click does not reach it).</summary>
    public override bool isEnabled
    {
        get { return enabled && mIsEnabled; }
        set
        {
            if (mIsEnabled == value) return;
            mIsEnabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    /// <summary>The sprite shown in the normal state, and in any state without a sprite of its own
    /// (read from the target sprite the first time).</summary>
    public string normalSprite
    {
        get { if (!mInitDone) OnInit(); return mNormalSprite; }
        set
        {
            if (!mInitDone) OnInit();
            mNormalSprite = value;
            UpdateSprite();
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        mSprite = mWidget as UISprite;
        if (mSprite != null && string.IsNullOrEmpty(mNormalSprite)) mNormalSprite = mSprite.spriteName;
    }

    protected override void OnEnable()
    {
        if (!mInitDone) OnInit();
        SetState(isEnabled ? State.Normal : State.Disabled, true);
    }

    protected virtual void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }

    public override void SetState(State state, bool instant)
    {
        base.SetState(state, instant);
        UpdateSprite();
    }

    /// <summary>Shows the sprite of the current state on the target sprite.</summary>
    void UpdateSprite()
    {
        if (mSprite == null) return;
        string sp = mState == State.Hover ? hoverSprite : mState == State.Pressed ? pressedSprite : mState == State.Disabled ? disabledSprite : null;
        SetSprite(string.IsNullOrEmpty(sp) ? mNormalSprite : sp);
    }

    protected void SetSprite(string sp)
    {
        if (mSprite != null && !string.IsNullOrEmpty(sp)) mSprite.spriteName = sp;
    }
}

/// <summary>A check box or, with a group number, one of a set of radio buttons: turning one on turns
/// the others of the group off. OnClick flips it; onChange runs on every change with UIToggle.current set.</summary>
public class UIToggle : MonoBehaviour
{
    /// <summary>The enabled toggles.</summary>
    public static List<UIToggle> list = new List<UIToggle>();
    public static UIToggle current;

    public int group;
    public UIWidget activeSprite;
    public bool startsActive;
    public bool optionCanBeNone;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [NonSerialized] bool mIsActive;
    [NonSerialized] bool mStarted;

    /// <summary>On or off. Before Start it sets the starting state, applied (with onChange) at Start.</summary>
    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else Set(value, true);
        }
    }

    /// <summary>The toggle of the group that is on.</summary>
    public static UIToggle GetActiveToggle(int group)
    {
        foreach (UIToggle t in list) if (t != null && t.group == group && t.mIsActive) return t;
        return null;
    }

    protected virtual void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    protected virtual void OnDisable() { list.Remove(this); }

    protected virtual void Start()
    {
        if (mStarted) return;
        mStarted = true;
        mIsActive = !startsActive;
        Set(startsActive, true);
    }

    protected virtual void OnClick()
    {
        if (!enabled) return;
        if (!mStarted) Start();
        if (mIsActive && group != 0 && !optionCanBeNone) return;
        Set(!mIsActive, true);
    }

    /// <summary>Sets the state; turning on switches the rest of the group off first.</summary>
    public void Set(bool state, bool notify = true)
    {
        if (!mStarted)
        {
            startsActive = state;
            mIsActive = state;
            if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
            return;
        }
        if (mIsActive == state) return;
        if (state && group != 0)
            foreach (UIToggle t in list.ToArray())
                if (t != this && t.group == group && t.mIsActive) t.Set(false, notify);
        mIsActive = state;
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
        if (notify && onChange.Count > 0)
        {
            UIToggle before = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = before; }
        }
    }
}

/// <summary>A text field. value keeps the text and shows it on the label (defaultText when empty);
/// each change calls onChange, Submit() calls onSubmit, both with UIInput.current set.</summary>
public class UIInput : MonoBehaviour
{
    public enum InputType { Standard, AutoCorrect, Password }
    public enum Validation { None, Integer, Float, Alphanumeric, Username, Name }

    public static UIInput current;
    /// <summary>The input that has focus.</summary>
    public static UIInput selection;

    public UILabel label;
    public InputType inputType = InputType.Standard;
    public Validation validation = Validation.None;
    public int characterLimit;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected string mValue;
    [SerializeField] protected string mDefaultText = "";
    [SerializeField] protected bool mInitDone;

    public string value { get { return mValue ?? ""; } set { Set(value, true); } }

    /// <summary>Shown on the label while the value is empty (the label's text at first).</summary>
    public string defaultText
    {
        get { Init(); return mDefaultText; }
        set { Init(); mDefaultText = value; UpdateLabel(); }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set
        {
            if (value) UICamera.selectedObject = gameObject;
            else if (selection == this) UICamera.selectedObject = null;
        }
    }

    protected void Init()
    {
        if (mInitDone) return;
        mInitDone = true;
        if (label != null)
        {
            mDefaultText = label.text;
            if (!string.IsNullOrEmpty(mValue)) UpdateLabel();
        }
    }

    protected virtual void Start() { Init(); }

    /// <summary>Sets the text (validated and cut to characterLimit); onChange runs when it changed and notify is set.</summary>
    public void Set(string text, bool notify = true)
    {
        Init();
        string v = Validate(text ?? "");
        if (v == value) return;
        mValue = v;
        UpdateLabel();
        if (notify) ExecuteOnChange();
    }

    /// <summary>Types text at the end, as a keyboard would.</summary>
    public void Insert(string text) { Set(value + text, true); }

    /// <summary>Calls onSubmit, as pressing return does.</summary>
    public void Submit()
    {
        if (!EventDelegate.IsValid(onSubmit)) return;
        UIInput before = current;
        current = this;
        try { EventDelegate.Execute(onSubmit); }
        finally { current = before; }
    }

    protected void ExecuteOnChange()
    {
        if (!EventDelegate.IsValid(onChange)) return;
        UIInput before = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = before; }
    }

    protected virtual void OnSelect(bool isSelected)
    {
        if (isSelected) selection = this;
        else if (selection == this) selection = null;
    }

    string Validate(string text)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (char ch in text)
        {
            char c = ValidateChar(sb, ch);
            if (c == 0) continue;
            sb.Append(c);
            if (characterLimit > 0 && sb.Length >= characterLimit) break;
        }
        return sb.ToString();
    }

    char ValidateChar(System.Text.StringBuilder sb, char ch)
    {
        switch (validation)
        {
            case Validation.Integer: return char.IsDigit(ch) || ch == '-' && sb.Length == 0 ? ch : (char)0;
            case Validation.Float: return char.IsDigit(ch) || ch == '-' && sb.Length == 0 || ch == '.' && !sb.ToString().Contains(".") ? ch : (char)0;
            case Validation.Alphanumeric: return char.IsLetterOrDigit(ch) ? ch : (char)0;
            case Validation.Username: return char.IsLetterOrDigit(ch) || ch == '_' ? char.ToLowerInvariant(ch) : (char)0;
            case Validation.Name: return char.IsLetter(ch) || ch == ' ' || ch == '\'' ? ch : (char)0;
            default: return ch;
        }
    }

    public void UpdateLabel()
    {
        if (label == null) return;
        string v = value;
        if (v.Length == 0) label.text = mDefaultText;
        else label.text = inputType == InputType.Password ? new string('*', v.Length) : v;
    }
}

/// <summary>A bar filled to value (0..1), optionally in numberOfSteps steps. onChange runs when the
/// value changes, with UIProgressBar.current set.</summary>
public class UIProgressBar : MonoBehaviour
{
    public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
    public delegate void OnDragFinished();

    public static UIProgressBar current;

    public OnDragFinished onDragFinished;
    public Transform thumb;
    public int numberOfSteps;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected UIWidget mBG;
    [SerializeField] protected UIWidget mFG;
    [SerializeField] protected float mValue = 1f;
    [SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;

    public UIWidget foregroundWidget { get { return mFG; } set { mFG = value; ForceUpdate(); } }
    public UIWidget backgroundWidget { get { return mBG; } set { mBG = value; ForceUpdate(); } }
    public FillDirection fillDirection { get { return mFill; } set { mFill = value; ForceUpdate(); } }
    public bool isHorizontal { get { return mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft; } }
    public bool isInverted { get { return mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom; } }

    public float value
    {
        get { return numberOfSteps > 1 ? Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : mValue; }
        set { Set(value, true); }
    }

    /// <summary>Sets the value (clamped to 0..1); onChange runs when the stepped value changed and notify is set.</summary>
    public void Set(float input, bool notify)
    {
        float v = Mathf.Clamp01(input);
        if (mValue == v) return;
        float before = value;
        mValue = v;
        ForceUpdate();
        if (notify && before != value && onChange.Count > 0)
        {
            UIProgressBar prev = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = prev; }
        }
    }

    protected virtual void Start() { ForceUpdate(); }

    /// <summary>Shows the value: a filled foreground sprite gets it as fillAmount, any other foreground
    /// its draw region; the thumb goes to the matching point along the bar.</summary>
    public virtual void ForceUpdate()
    {
        float v = value;
        if (mFG != null)
        {
            UIBasicSprite sprite = mFG as UIBasicSprite;
            if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
            {
                sprite.fillDirection = isHorizontal ? UIBasicSprite.FillDirection.Horizontal : UIBasicSprite.FillDirection.Vertical;
                sprite.invert = isInverted;
                sprite.fillAmount = v;
            }
            else if (isHorizontal) mFG.drawRegion = isInverted ? new Vector4(1f - v, 0f, 1f, 1f) : new Vector4(0f, 0f, v, 1f);
            else mFG.drawRegion = isInverted ? new Vector4(0f, 1f - v, 1f, 1f) : new Vector4(0f, 0f, 1f, v);
        }
        UIWidget frame = mBG != null ? mBG : mFG;
        if (thumb != null && frame != null)
        {
            Vector3[] c = frame.worldCorners;
            float f = isInverted ? 1f - v : v;
            Vector3 a = isHorizontal ? Vector3.Lerp(c[0], c[1], 0.5f) : Vector3.Lerp(c[0], c[3], 0.5f);
            Vector3 b = isHorizontal ? Vector3.Lerp(c[2], c[3], 0.5f) : Vector3.Lerp(c[1], c[2], 0.5f);
            thumb.position = Vector3.Lerp(a, b, f);
        }
    }
}

public class UISlider : UIProgressBar
{
    /// <summary>Dragging moves the value along the bar: a delta of the bar's length is the whole range.</summary>
    protected virtual void OnDrag(Vector2 delta)
    {
        UIWidget frame = mBG != null ? mBG : mFG;
        if (!enabled || frame == null) return;
        float adj = UIRoot.GetPixelSizeAdjustment(gameObject);
        float length = isHorizontal ? frame.width : frame.height;
        if (length <= 0f) return;
        float d = (isHorizontal ? delta.x : delta.y) * adj / length;
        Set(mValue + (isInverted ? -d : d), true);
    }

    protected virtual void OnDragEnd() { onDragFinished?.Invoke(); }
}

public class UIScrollBar : UISlider
{
    [SerializeField] protected float mSize = 1f;

    /// <summary>The part of the content that is seen, 0..1.</summary>
    public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}

/// <summary>Something the finger drags. OnDragStart / OnDrag / OnDragEnd messages become OnDragDropStart,
/// OnDragDropMove (delta in UI units) and OnDragDropRelease (the object under the finger), which a game
/// class overrides.</summary>
public class UIDragDropItem : MonoBehaviour
{
    public enum Restriction { None, Horizontal, Vertical, PressAndHold }

    public Restriction restriction = Restriction.None;
    public bool cloneOnDrag;
    public float pressAndHoldDelay = 1f;
    public bool interactable = true;

    [NonSerialized] protected Transform mTrans;
    [NonSerialized] protected Transform mParent;
    [NonSerialized] protected UIRoot mRoot;
    [NonSerialized] protected UIGrid mGrid;
    [NonSerialized] protected UITable mTable;
    [NonSerialized] protected UICamera.MouseOrTouch mTouch;
    [NonSerialized] protected bool mDragging;

    protected virtual void Start()
    {
        mTrans = transform;
        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
    }

    /// <summary>Ends any drag in progress without a release.</summary>
    public virtual void Reset()
    {
        mDragging = false;
        mTouch = null;
    }

    protected virtual void OnDragStart()
    {
        if (!interactable || !enabled || mDragging) return;
        UICamera.MouseOrTouch t = UICamera.currentTouch;
        if (t != null && restriction != Restriction.None)
        {
            if (restriction == Restriction.Horizontal && Mathf.Abs(t.totalDelta.x) < Mathf.Abs(t.totalDelta.y)) return;
            if (restriction == Restriction.Vertical && Mathf.Abs(t.totalDelta.y) < Mathf.Abs(t.totalDelta.x)) return;
            if (restriction == Restriction.PressAndHold && t.deltaTime < pressAndHoldDelay) return;
        }
        StartDragging();
    }

    protected virtual void StartDragging()
    {
        if (mDragging) return;
        mDragging = true;
        mTouch = UICamera.currentTouch;
        OnDragDropStart();
    }

    protected virtual void OnDrag(Vector2 delta)
    {
        if (!mDragging || !enabled || mTouch != UICamera.currentTouch) return;
        float adj = mRoot != null ? mRoot.pixelSizeAdjustment : 1f;
        OnDragDropMove((Vector3)(delta * adj));
    }

    protected virtual void OnDragEnd()
    {
        if (!mDragging || mTouch != UICamera.currentTouch) return;
        StopDragging(UICamera.hoveredObject);
    }

    public void StopDragging(GameObject go)
    {
        if (!mDragging) return;
        mDragging = false;
        OnDragDropRelease(go);
        mTouch = null;
    }

    protected virtual void OnDragDropStart()
    {
        if (mTrans == null) mTrans = transform;
        mParent = mTrans.parent;
        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
        mGrid = NGUITools.FindInParents<UIGrid>(mParent);
        mTable = NGUITools.FindInParents<UITable>(mParent);
    }

    protected virtual void OnDragDropMove(Vector3 delta)
    {
        if (mTrans == null) mTrans = transform;
        Vector3 d = mTrans.parent != null ? mTrans.parent.InverseTransformDirection(delta) : delta;
        if (restriction == Restriction.Horizontal) d.y = 0f;
        else if (restriction == Restriction.Vertical) d.x = 0f;
        mTrans.localPosition += new Vector3(d.x, d.y, 0f);
    }

    protected virtual void OnDragDropRelease(GameObject surface)
    {
        if (mGrid != null) mGrid.repositionNow = true;
        if (mTable != null) mTable.repositionNow = true;
        OnDragDropEnd();
    }

    protected virtual void OnDragDropEnd() { }
}
