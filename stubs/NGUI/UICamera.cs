// Stand-in replacement for the NGUI UI library (not NGUI): events. UICamera sends NGUI's event
// messages (OnPress, OnClick, OnDrag...) to a GameObject's MonoBehaviours by name, as NGUI does;
// there is no touch screen, so Click / Drag / Press here stand for the user's finger, and tests call
// them. EventDelegate, UIEventListener and UIEventTrigger are how controls call back into game code.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>A callback a control calls: a C# delegate, or a method named on a MonoBehaviour.</summary>
[Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    [NonSerialized] Callback mCachedCallback;
    public bool oneShot;

    public EventDelegate() { }
    public EventDelegate(Callback call) { Set(call); }
    public EventDelegate(MonoBehaviour target, string methodName) { Set(target, methodName); }

    public MonoBehaviour target { get { return mTarget; } set { mTarget = value; mCachedCallback = null; } }
    public string methodName { get { return mMethodName; } set { mMethodName = value; mCachedCallback = null; } }
    public bool isValid { get { return mCachedCallback != null || mTarget != null && !string.IsNullOrEmpty(mMethodName); } }

    public void Set(Callback call)
    {
        mCachedCallback = call;
        mTarget = call != null ? call.Target as MonoBehaviour : null;
        mMethodName = call != null ? call.Method.Name : null;
    }
    public void Set(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; mCachedCallback = null; }

    /// <summary>Calls the delegate; true when there was something to call.</summary>
    public bool Execute()
    {
        if (mCachedCallback != null) { mCachedCallback(); return true; }
        if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
        MethodInfo m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        if (m == null) { Debug.LogError("EventDelegate: " + mTarget.GetType().Name + " has no method " + mMethodName + "()"); return false; }
        m.Invoke(mTarget, null);
        return true;
    }

    public override bool Equals(object obj)
    {
        if (obj is Callback cb) return mCachedCallback != null ? mCachedCallback.Equals(cb) : mTarget == (object)(cb.Target as MonoBehaviour) && mMethodName == cb.Method.Name;
        if (obj is EventDelegate del) return mCachedCallback != null && mCachedCallback.Equals(del.mCachedCallback) || mCachedCallback == null && del.mCachedCallback == null && mTarget == del.mTarget && mMethodName == del.mMethodName;
        return false;
    }
    public override int GetHashCode() { return mMethodName != null ? mMethodName.GetHashCode() : 0; }

    /// <summary>Calls every delegate in the list (a copy, so callbacks may change it); one-shot ones are removed.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
        {
            if (del == null) continue;
            if (del.oneShot) list.Remove(del);
            try { del.Execute(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
        }
    }

    public static bool IsValid(List<EventDelegate> list)
    {
        if (list != null) foreach (EventDelegate del in list) if (del != null && del.isValid) return true;
        return false;
    }

    /// <summary>Makes the callback the only one in the list.</summary>
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }
    public static void Set(List<EventDelegate> list, EventDelegate del)
    {
        if (list == null) return;
        list.Clear();
        list.Add(del);
    }

    /// <summary>Adds the callback unless the list already has it.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list) if (d != null && d.Equals(callback)) return d;
        EventDelegate del = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(del);
        return del;
    }
    public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev != null && ev.oneShot); }
    public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
    {
        if (list == null || ev == null) return;
        foreach (EventDelegate d in list) if (d != null && d.Equals(ev)) return;
        ev.oneShot = oneShot;
        list.Add(ev);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; i++) if (list[i] != null && list[i].Equals(callback)) { list.RemoveAt(i); return true; }
        return false;
    }
    public static bool Remove(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; i++) if (list[i] != null && list[i].Equals(ev)) { list.RemoveAt(i); return true; }
        return false;
    }
}

/// <summary>Turns NGUI's event messages on its GameObject into C# delegates.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void ObjectDelegate(GameObject go, GameObject obj);

    public object parameter;

    public VoidDelegate onSubmit;
    public VoidDelegate onClick;
    public VoidDelegate onDoubleClick;
    public BoolDelegate onHover;
    public BoolDelegate onPress;
    public BoolDelegate onSelect;
    public FloatDelegate onScroll;
    public VoidDelegate onDragStart;
    public VectorDelegate onDrag;
    public VoidDelegate onDragOver;
    public VoidDelegate onDragOut;
    public VoidDelegate onDragEnd;
    public ObjectDelegate onDrop;

    void OnSubmit() { onSubmit?.Invoke(gameObject); }
    void OnClick() { onClick?.Invoke(gameObject); }
    void OnDoubleClick() { onDoubleClick?.Invoke(gameObject); }
    void OnHover(bool isOver) { onHover?.Invoke(gameObject, isOver); }
    void OnPress(bool isPressed) { onPress?.Invoke(gameObject, isPressed); }
    void OnSelect(bool selected) { onSelect?.Invoke(gameObject, selected); }
    void OnScroll(float delta) { onScroll?.Invoke(gameObject, delta); }
    void OnDragStart() { onDragStart?.Invoke(gameObject); }
    void OnDrag(Vector2 delta) { onDrag?.Invoke(gameObject, delta); }
    void OnDragOver() { onDragOver?.Invoke(gameObject); }
    void OnDragOut() { onDragOut?.Invoke(gameObject); }
    void OnDragEnd() { onDragEnd?.Invoke(gameObject); }
    void OnDrop(GameObject go) { onDrop?.Invoke(gameObject, go); }

    /// <summary>The object's listener, added on first use.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

/// <summary>Calls the EventDelegate lists set in a view on a press, a release, and a finger dragged
/// over or out of its GameObject.</summary>
public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onPress = new List<EventDelegate>();
    public List<EventDelegate> onRelease = new List<EventDelegate>();
    public List<EventDelegate> onDragOver = new List<EventDelegate>();
    public List<EventDelegate> onDragOut = new List<EventDelegate>();

    void OnPress(bool pressed) { EventDelegate.Execute(pressed ? onPress : onRelease); }
    void OnDragOver() { EventDelegate.Execute(onDragOver); }
    void OnDragOut() { EventDelegate.Execute(onDragOut); }
}

/// <summary>The UI's event source. Static state says what the current touch is and what is hovered
/// or selected; Notify sends one event message; Click, Press and Drag play a whole touch.</summary>
public class UICamera : MonoBehaviour
{
    /// <summary>One finger (or the mouse): where it is, how far it has moved, what it pressed.</summary>
    public class MouseOrTouch
    {
        public Vector2 pos;
        public Vector2 lastPos;
        public Vector2 delta;
        public Vector2 totalDelta;
        public GameObject last;
        public GameObject current;
        public GameObject pressed;
        public GameObject dragged;
        public float pressTime;
        public float clickTime;
        public bool pressStarted;
        public bool dragStarted;
        /// <summary>Seconds since the finger went down.</summary>
        public float deltaTime { get { return Time.unscaledTime - pressTime; } }
    }

    /// <summary>The touch whose events are being sent; null between events.</summary>
    public static MouseOrTouch currentTouch;
    public static int currentTouchID = -100;
    /// <summary>Also gets every event Notify sends.</summary>
    public static GameObject genericEventHandler;
    public static bool isDragging;
    /// <summary>Seconds within which a second click on the same object is a double click.</summary>
    public static float doubleClickTime = 0.25f;

    static GameObject s_Hovered;
    static GameObject s_Selected;
    static GameObject s_LastClicked;
    static float s_LastClickTime = -100f;

    /// <summary>The object under the pointer. Setting it sends OnHover(false) to the old one and OnHover(true) to the new.</summary>
    public static GameObject hoveredObject
    {
        get { return s_Hovered; }
        set
        {
            if (s_Hovered == value) return;
            GameObject old = s_Hovered;
            s_Hovered = value;
            if (old != null) Notify(old, "OnHover", false);
            if (value != null) Notify(value, "OnHover", true);
        }
    }

    /// <summary>The object that has focus. Setting it sends OnSelect(false) to the old one and OnSelect(true) to the new.</summary>
    public static GameObject selectedObject
    {
        get { return s_Selected; }
        set
        {
            if (s_Selected == value) return;
            GameObject old = s_Selected;
            s_Selected = value;
            if (old != null) Notify(old, "OnSelect", false);
            if (value != null) Notify(value, "OnSelect", true);
        }
    }

    /// <summary>Sends the message (e.g. "OnClick", "OnPress" with a bool) to every MonoBehaviour on the
    /// object, when it is active; also to genericEventHandler.</summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy) return;
        go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
        if (genericEventHandler != null && genericEventHandler != go)
            genericEventHandler.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>Whether a touch would reach the object: active, and not a button switched off with isEnabled.</summary>
    public static bool IsHittable(GameObject go)
    {
        if (go == null || !go.activeInHierarchy) return false;
        UIButton b = go.GetComponent<UIButton>();
        return b == null || b.isEnabled;
    }

    static MouseOrTouch BeginTouch(GameObject go)
    {
        MouseOrTouch t = new MouseOrTouch { current = go, last = go, pressed = go, pressTime = Time.unscaledTime };
        currentTouch = t;
        currentTouchID = -1;
        return t;
    }

    /// <summary>The finger leaves the screen: nothing is hovered any more.</summary>
    static void EndTouch(bool lifted)
    {
        currentTouch = null;
        currentTouchID = -100;
        if (lifted) hoveredObject = null;
    }

    /// <summary>A finger going down (true) or coming up (false) on the object, without a click. While it
    /// is down the object is hoveredObject.</summary>
    public static void Press(GameObject go, bool pressed)
    {
        if (!IsHittable(go)) return;
        MouseOrTouch t = BeginTouch(go);
        t.pressStarted = pressed;
        if (pressed) hoveredObject = go;
        Notify(go, "OnPress", pressed);
        if (pressed) selectedObject = go;
        EndTouch(!pressed);
    }

    /// <summary>A tap on the object: OnPress(true), focus (OnSelect), OnPress(false), OnClick, and OnDoubleClick
    /// when it follows a click on the same object within doubleClickTime; the object is hovered during the
    /// tap only. False when the tap cannot reach it.</summary>
    public static bool Click(GameObject go)
    {
        if (!IsHittable(go)) return false;
        MouseOrTouch t = BeginTouch(go);
        hoveredObject = go;
        t.pressStarted = true;
        Notify(go, "OnPress", true);
        selectedObject = go;
        t.pressStarted = false;
        Notify(go, "OnPress", false);
        t.clickTime = Time.unscaledTime;
        Notify(go, "OnClick", null);
        if (s_LastClicked == go && t.clickTime - s_LastClickTime < doubleClickTime)
        {
            Notify(go, "OnDoubleClick", null);
            s_LastClicked = null;
        }
        else
        {
            s_LastClicked = go;
            s_LastClickTime = t.clickTime;
        }
        EndTouch(true);
        return true;
    }

    /// <summary>A drag that starts on the object and moves it by delta (screen pixels) in the given number
    /// of steps: OnPress(true), OnDragStart, OnDrag per step, then OnDragEnd with the pointer over
    /// dropOn (which is hoveredObject from the last step, and gets OnDrop), and OnPress(false). No click follows.</summary>
    public static void Drag(GameObject go, Vector2 delta, GameObject dropOn = null, int steps = 1)
    {
        if (!IsHittable(go)) return;
        steps = Math.Max(1, steps);
        MouseOrTouch t = BeginTouch(go);
        hoveredObject = go;
        t.pressStarted = true;
        Notify(go, "OnPress", true);
        selectedObject = go;
        t.dragged = go;
        t.dragStarted = true;
        isDragging = true;
        Notify(go, "OnDragStart", null);
        for (int i = 0; i < steps; i++)
        {
            t.lastPos = t.pos;
            t.delta = delta / steps;
            t.pos += t.delta;
            t.totalDelta += t.delta;
            if (i == steps - 1) { t.current = dropOn; t.last = dropOn; hoveredObject = dropOn; }
            Notify(go, "OnDrag", t.delta);
        }
        if (dropOn != null && dropOn != go) Notify(dropOn, "OnDragOver", go);
        Notify(go, "OnDragEnd", null);
        isDragging = false;
        t.pressStarted = false;
        Notify(go, "OnPress", false);
        if (dropOn != null && dropOn != go) Notify(dropOn, "OnDrop", go);
        t.dragStarted = false;
        EndTouch(true);
    }
}
