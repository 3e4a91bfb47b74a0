// Stand-in replacement for the NGUI UI library (not NGUI): panels, the UI root, scroll views and
// the spring that moves them. Panels keep depth, alpha, sorting order and clipping; a scroll view
// moves its transform and the panel's clip offset together, as NGUI does. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }

    /// <summary>Enabled panels, lowest depth first.</summary>
    public static List<UIPanel> list = new List<UIPanel>();

    [SerializeField] float mAlpha = 1f;
    [SerializeField] int mDepth;
    [SerializeField] int mSortingOrder;
    [SerializeField] Clipping mClipping = Clipping.None;
    [SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    [SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
    [SerializeField] Vector2 mClipOffset = Vector2.zero;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public int depth { get { return mDepth; } set { if (mDepth != value) { mDepth = value; list.Sort(CompareFunc); } } }
    public int sortingOrder { get { return mSortingOrder; } set { mSortingOrder = value; } }

    public Clipping clipping { get { return mClipping; } set { mClipping = value; } }
    public bool hasClipping { get { return mClipping == Clipping.SoftClip || mClipping == Clipping.TextureMask; } }
    public Vector2 clipSoftness { get { return mClipSoftness; } set { mClipSoftness = value; } }

    /// <summary>Added to the clip region's centre; a scroll view moves it opposite to its transform.</summary>
    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }

    /// <summary>Clip region before the offset: centre x, y and size z (width), w (height).</summary>
    public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }

    /// <summary>The region seen: the clip region moved by the clip offset, or the screen in UI units when not clipped.</summary>
    public Vector4 finalClipRegion
    {
        get
        {
            Vector2 size = GetViewSize();
            if (mClipping != Clipping.None) return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, size.x, size.y);
            return new Vector4(mClipOffset.x, mClipOffset.y, size.x, size.y);
        }
    }

    public float width { get { return GetViewSize().x; } }
    public float height { get { return GetViewSize().y; } }

    public Vector2 GetViewSize()
    {
        if (mClipping != Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
        float adj = UIRoot.GetPixelSizeAdjustment(gameObject);
        return new Vector2(Screen.width * adj, Screen.height * adj);
    }

    public override Vector3[] localCorners
    {
        get
        {
            Vector4 cr = finalClipRegion;
            float x0 = cr.x - cr.z * 0.5f, y0 = cr.y - cr.w * 0.5f, x1 = x0 + cr.z, y1 = y0 + cr.w;
            return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    /// <summary>How far content spanning min..max (panel space) must move to sit inside the view, or
    /// to cover it when larger.</summary>
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector4 cr = finalClipRegion;
        float ox = cr.z * 0.5f, oy = cr.w * 0.5f;
        if (mClipping == Clipping.SoftClip) { ox -= mClipSoftness.x; oy -= mClipSoftness.y; }
        return new Vector3(NGUIMath.ConstrainAxis(min.x, max.x, cr.x - ox, cr.x + ox), NGUIMath.ConstrainAxis(min.y, max.y, cr.y - oy, cr.y + oy), 0f);
    }

    /// <summary>Moves the target so its widgets sit inside the view. True when it moved.</summary>
    public bool ConstrainTargetToBounds(Transform target, bool immediate)
    {
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(transform, target);
        Vector3 offset = CalculateConstrainOffset(b.min, b.max);
        if (offset.sqrMagnitude <= 0f) return false;
        target.localPosition += target.parent == transform || target.parent == null ? offset : target.parent.InverseTransformDirection(transform.TransformDirection(offset));
        return true;
    }

    public static int CompareFunc(UIPanel a, UIPanel b) { return a.mDepth.CompareTo(b.mDepth); }

    protected virtual void OnEnable() { if (!list.Contains(this)) { list.Add(this); list.Sort(CompareFunc); } }
    protected virtual void OnDisable() { list.Remove(this); }
}

/// <summary>The top of the UI: scales its transform so UI units map to the screen, and tells widgets
/// how many UI units a screen pixel is.</summary>
public class UIRoot : MonoBehaviour
{
    public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

    public static List<UIRoot> list = new List<UIRoot>();

    public Scaling scalingStyle = Scaling.Flexible;
    public int manualWidth = 1280;
    public int manualHeight = 720;
    public int minimumHeight = 320;
    public int maximumHeight = 1536;
    public bool fitWidth;
    public bool fitHeight = true;

    public Scaling activeScaling
    {
        get
        {
            if (scalingStyle == Scaling.ConstrainedOnMobiles) return Application.isMobilePlatform ? Scaling.Constrained : Scaling.Flexible;
            return scalingStyle;
        }
    }

    /// <summary>The screen height in UI units.</summary>
    public int activeHeight
    {
        get
        {
            if (activeScaling == Scaling.Flexible) return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
            float aspect = Screen.height > 0 ? Screen.width / (float)Screen.height : 1f;
            float initial = manualHeight > 0 ? manualWidth / (float)manualHeight : 1f;
            if (fitWidth && (!fitHeight || aspect < initial)) return Mathf.RoundToInt(manualWidth / aspect);
            return manualHeight;
        }
    }

    public float pixelSizeAdjustment { get { return GetPixelSizeAdjustment(Screen.height); } }
    public float GetPixelSizeAdjustment(int height) { return height > 0 ? activeHeight / (float)height : 1f; }

    public static float GetPixelSizeAdjustment(GameObject go)
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(go);
        return root != null ? root.pixelSizeAdjustment : 1f;
    }

    protected virtual void OnEnable() { list.Add(this); }
    protected virtual void OnDisable() { list.Remove(this); }
    protected virtual void Start() { UpdateScale(); }
    void Update() { UpdateScale(); }

    public void UpdateScale()
    {
        if (transform.parent != null) return;
        float s = 2f / Mathf.Max(1, activeHeight);
        transform.localScale = new Vector3(s, s, s);
    }
}

/// <summary>Content under a clipped panel that moves as a whole. The position is the transform's
/// local position; the panel's clip offset moves opposite so the view stays put on screen.</summary>
public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
    public enum DragEffect { None, Momentum, MomentumAndSpring }
    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool restrictWithinPanel = true;
    public Vector2 customMovement = new Vector2(1f, 0f);
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    public UIProgressBar horizontalScrollBar;
    public UIProgressBar verticalScrollBar;
    /// <summary>Size of one line of content, for finding the line at the view's centre.</summary>
    public float centerLineSize = 100f;

    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;

    [NonSerialized] bool mPressed;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }
    public bool isDragging { get { return mPressed; } }

    /// <summary>Bounds of the widgets under the scroll view, in its own space.</summary>
    public virtual Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || movement == Movement.Custom && customMovement.x != 0f; }
    }
    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted || movement == Movement.Custom && customMovement.y != 0f; }
    }
    public virtual bool shouldMoveHorizontally { get { return bounds.size.x > ViewSize().x + 0.001f; } }
    public virtual bool shouldMoveVertically { get { return bounds.size.y > ViewSize().y + 0.001f; } }

    Vector2 ViewSize()
    {
        UIPanel p = panel;
        if (p == null) return Vector2.zero;
        Vector2 size = p.GetViewSize();
        if (p.clipping == UIPanel.Clipping.SoftClip) size -= p.clipSoftness * 2f;
        return size;
    }

    /// <summary>Moves the content and, opposite, the panel's clip offset.</summary>
    public virtual void MoveRelative(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
        UpdateScrollbars();
    }

    /// <summary>Pulls the content back inside the view. True when it had to move.</summary>
    public bool RestrictWithinBounds(bool instant) { return RestrictWithinBounds(instant, true, true); }
    public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        UIPanel p = panel;
        if (p == null) return false;
        Bounds b = bounds;
        Vector3 constraint = p.CalculateConstrainOffset(b.min, b.max);
        if (!horizontal) constraint.x = 0f;
        if (!vertical) constraint.y = 0f;
        if (constraint.sqrMagnitude <= 0.1f) return false;
        if (!instant && dragEffect == DragEffect.MomentumAndSpring)
        {
            SpringPanel.Begin(gameObject, transform.localPosition + constraint, 13f);
        }
        else MoveRelative(constraint);
        return true;
    }

    /// <summary>Places the content by fractions: x 0 shows its left edge, 1 its right; y 0 shows its top, 1 its bottom.</summary>
    public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        UIPanel p = panel;
        if (p == null) return;
        DisableSpring();
        Bounds b = bounds;
        if (b.min.x == b.max.x && b.min.y == b.max.y) return;
        Vector4 cr = p.finalClipRegion;
        Vector2 view = ViewSize();
        float hx = view.x * 0.5f, hy = view.y * 0.5f;
        float cx = cr.x, cy = cr.y;
        if (canMoveHorizontally) cx = Mathf.LerpUnclamped(b.min.x + hx, b.max.x - hx, x);
        if (canMoveVertically) cy = Mathf.LerpUnclamped(b.max.y - hy, b.min.y + hy, y);
        Vector3 relative = new Vector3(cr.x - cx, cr.y - cy, 0f);
        transform.localPosition += relative;
        p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
        if (updateScrollbars) UpdateScrollbars();
    }

    /// <summary>Shows the content from the corner its contentPivot names.</summary>
    [ContextMenu("Reset Clipping Position")]
    public void ResetPosition()
    {
        Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
        SetDragAmount(pv.x, 1f - pv.y, false);
        SetDragAmount(pv.x, 1f - pv.y, true);
    }

    /// <summary>Sets the scroll bars from where the view is over the content.</summary>
    public void UpdateScrollbars()
    {
        UIPanel p = panel;
        if (p == null) return;
        Bounds b = bounds;
        Vector4 cr = p.finalClipRegion;
        Vector2 view = ViewSize();
        if (horizontalScrollBar != null)
            SetBar(horizontalScrollBar, b.min.x, b.max.x, cr.x - view.x * 0.5f, cr.x + view.x * 0.5f, false);
        if (verticalScrollBar != null)
            SetBar(verticalScrollBar, b.min.y, b.max.y, cr.y - view.y * 0.5f, cr.y + view.y * 0.5f, true);
    }

    static void SetBar(UIProgressBar bar, float contentMin, float contentMax, float viewMin, float viewMax, bool inverted)
    {
        float contentSize = contentMax - contentMin, viewSize = viewMax - viewMin;
        float hidden = contentSize - viewSize;
        float value = hidden > 0f ? Mathf.Clamp01((viewMin - contentMin) / hidden) : 0f;
        if (inverted) value = hidden > 0f ? 1f - value : 0f;
        if (bar is UIScrollBar sb) sb.barSize = contentSize > 0f ? Mathf.Clamp01(viewSize / contentSize) : 1f;
        bar.Set(value, false);
    }

    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }

    /// <summary>A finger pressed (true) on the content, or let go (false): the content is pulled back
    /// inside the view and onDragFinished runs.</summary>
    public void Press(bool pressed)
    {
        if (pressed)
        {
            mPressed = true;
            DisableSpring();
            onDragStarted?.Invoke();
        }
        else if (mPressed)
        {
            mPressed = false;
            if (restrictWithinPanel) RestrictWithinBounds(dragEffect == DragEffect.None);
            onDragFinished?.Invoke();
        }
    }

    /// <summary>Drags the content by a screen delta, along the axes it may move.</summary>
    public void Drag(Vector2 delta)
    {
        float adj = UIRoot.GetPixelSizeAdjustment(gameObject);
        Vector3 move = new Vector3(delta.x * adj, delta.y * adj, 0f);
        if (movement == Movement.Horizontal) move.y = 0f;
        else if (movement == Movement.Vertical) move.x = 0f;
        else if (movement == Movement.Custom) move = new Vector3(move.x * customMovement.x, move.y * customMovement.y, 0f);
        MoveRelative(move);
    }
}

/// <summary>Eases a panel (and its scroll view) toward a target position, then calls onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    void Update()
    {
        float dt = Time.unscaledDeltaTime;
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.LerpUnclamped(before, target, 1f - Mathf.Exp(-strength * dt));
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done) after = target;
        Vector3 offset = after - before;
        UIScrollView sv = GetComponent<UIScrollView>();
        if (sv != null) sv.MoveRelative(offset);
        else
        {
            transform.localPosition = after;
            UIPanel p = GetComponent<UIPanel>();
            if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - offset.x, p.clipOffset.y - offset.y);
        }
        if (done)
        {
            enabled = false;
            onFinished?.Invoke();
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}

/// <summary>Keeps an object at a side of the screen or of a container; here the settings are kept
/// and the object is placed relative to the UI root's screen rectangle.</summary>
public class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

    public Camera uiCamera;
    public GameObject container;
    public Side side = Side.Center;
    public bool runOnlyOnce = true;
    public Vector2 relativeOffset = Vector2.zero;
    public Vector2 pixelOffset = Vector2.zero;

    void Update()
    {
        if (container == null && transform.parent != null)
        {
            UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
            if (root != null)
            {
                float h = root.activeHeight, w = Screen.height > 0 ? h * Screen.width / Screen.height : h, adj = root.pixelSizeAdjustment;
                Vector2 f = SideFraction(side);
                Vector3 world = root.transform.TransformPoint(new Vector3((f.x - 0.5f + relativeOffset.x) * w + pixelOffset.x * adj, (f.y - 0.5f + relativeOffset.y) * h + pixelOffset.y * adj, 0f));
                Vector3 local = transform.parent.InverseTransformPoint(world);
                transform.localPosition = new Vector3(local.x, local.y, transform.localPosition.z);
            }
        }
        if (runOnlyOnce) enabled = false;
    }

    static Vector2 SideFraction(Side s)
    {
        switch (s)
        {
            case Side.BottomLeft: return new Vector2(0f, 0f);
            case Side.Left: return new Vector2(0f, 0.5f);
            case Side.TopLeft: return new Vector2(0f, 1f);
            case Side.Top: return new Vector2(0.5f, 1f);
            case Side.TopRight: return new Vector2(1f, 1f);
            case Side.Right: return new Vector2(1f, 0.5f);
            case Side.BottomRight: return new Vector2(1f, 0f);
            case Side.Bottom: return new Vector2(0.5f, 0f);
            default: return new Vector2(0.5f, 0.5f);
        }
    }
}
