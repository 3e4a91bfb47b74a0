// Stand-in replacement for the NGUI UI library (not NGUI): the static helpers NGUITools and
// NGUIMath, written from how the game calls them.
using System;
using UnityEngine;

public static class NGUITools
{
    /// <summary>Activates or deactivates the object (what is under it follows, as in Unity). Activating an
    /// object none of whose children is active activates them too, all the way down.</summary>
    public static void SetActive(GameObject go, bool state) { SetActive(go, state, true); }

    /// <summary>As SetActive(go, state); without compatibilityMode only the object itself is activated.</summary>
    public static void SetActive(GameObject go, bool state, bool compatibilityMode)
    {
        if (go == null) return;
        if (state) Activate(go.transform, compatibilityMode);
        else go.SetActive(false);
    }

    static void Activate(Transform t, bool compatibilityMode)
    {
        t.gameObject.SetActive(true);
        if (!compatibilityMode) return;
        for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).gameObject.activeSelf) return;
        for (int i = 0; i < t.childCount; i++) Activate(t.GetChild(i), true);
    }

    public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }
    public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

    /// <summary>A new empty object under the parent, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null)
        {
            Transform t = go.transform;
            t.SetParent(parent.transform, false);
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>A copy of the prefab under the parent, at the parent's origin, scale one, on the parent's layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab) { return AddChild(parent, prefab, true); }

    /// <summary>As AddChild(parent, prefab); changeScale false keeps the prefab's own local scale.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab, bool changeScale)
    {
        if (prefab == null) return AddChild(parent);
        GameObject go = parent != null ? UnityEngine.Object.Instantiate(prefab, parent.transform) : UnityEngine.Object.Instantiate(prefab);
        if (parent != null)
        {
            Transform t = go.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = changeScale ? Vector3.one : prefab.transform.localScale;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>Puts the object and everything under it on the layer.</summary>
    public static void SetLayer(GameObject go, int layer)
    {
        if (go == null) return;
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
    }

    /// <summary>The first component of the type on the object or above it.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T c = t.gameObject.GetComponent<T>();
            if (c != null) return c;
        }
        return null;
    }
    public static T FindInParents<T>(Transform trans) where T : Component { return trans == null ? null : FindInParents<T>(trans.gameObject); }
}

public static class NGUIMath
{
    /// <summary>Where the pivot sits in a rectangle: (0, 0) bottom-left to (1, 1) top-right.</summary>
    public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
    {
        Vector2 v = Vector2.zero;
        if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
        else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
        if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
        else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
        return v;
    }

    /// <summary>Bounds of the active widgets at and under the content, in the content's own space.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform content) { return CalculateRelativeWidgetBounds(content, content); }

    /// <summary>Bounds of the active widgets at and under the content, in relativeTo's space (zero when none).</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        bool any = false;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        if (content == null || relativeTo == null) return b;
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled) continue;
            foreach (Vector3 corner in w.localCorners)
            {
                Vector3 p = relativeTo.InverseTransformPoint(w.transform.TransformPoint(corner));
                if (!any) { b = new Bounds(p, Vector3.zero); any = true; }
                else b.Encapsulate(p);
            }
        }
        return b;
    }

    /// <summary>Offset along one axis that keeps content min..max inside area min..max, or covering it
    /// when the content is larger.</summary>
    public static float ConstrainAxis(float contentMin, float contentMax, float areaMin, float areaMax)
    {
        if (contentMax - contentMin <= areaMax - areaMin)
        {
            if (contentMin < areaMin) return areaMin - contentMin;
            if (contentMax > areaMax) return areaMax - contentMax;
        }
        else
        {
            if (contentMin > areaMin) return areaMin - contentMin;
            if (contentMax < areaMax) return areaMax - contentMax;
        }
        return 0f;
    }
}
