// Stand-in replacement for the NGUI UI library (not NGUI): grids and tables that lay out their
// children. Reposition() places the (active) children now; repositionNow does it on the next Update.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Places children in fixed cells of cellWidth x cellHeight, maxPerLine to a line.</summary>
public class UIGrid : MonoBehaviour
{
    public delegate void OnReposition();
    public enum Arrangement { Horizontal, Vertical, CellSnap }
    /// <summary>SelfShow keeps the children's own order, as None does.</summary>
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom, SelfShow }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;
    public bool keepWithinPanel;
    public OnReposition onReposition;
    public Comparison<Transform> onCustomSort;

    [NonSerialized] protected bool mReposition;

    /// <summary>Set to lay the children out on the next Update.</summary>
    public bool repositionNow { get { return mReposition; } set { if (value) { mReposition = true; enabled = true; } } }

    protected virtual void Start() { Reposition(); }

    protected virtual void Update()
    {
        if (mReposition) Reposition();
    }

    /// <summary>The children that are laid out (active ones unless hideInactive is off), sorted.</summary>
    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            if (!hideInactive || c.gameObject.activeSelf) list.Add(c);
        }
        if (sorting == Sorting.Alphabetic) StableSort(list, SortByName);
        else if (sorting == Sorting.Horizontal) StableSort(list, SortHorizontal);
        else if (sorting == Sorting.Vertical) StableSort(list, SortVertical);
        else if (sorting == Sorting.Custom && onCustomSort != null) StableSort(list, onCustomSort);
        else Sort(list);
        return list;
    }

    /// <summary>Order used for the sortings that have no rule of their own.</summary>
    protected virtual void Sort(List<Transform> list) { }

    /// <summary>
    /// Ties between children that compare equal keep their order under the parent here, because
    /// each child's starting index breaks the tie; NGUI sorts with List.Sort, which is not stable
    /// and may swap such children.
    /// </summary>
    static void StableSort(List<Transform> list, Comparison<Transform> cmp)
    {
        List<KeyValuePair<int, Transform>> keyed = new List<KeyValuePair<int, Transform>>();
        for (int i = 0; i < list.Count; i++) keyed.Add(new KeyValuePair<int, Transform>(i, list[i]));
        keyed.Sort((a, b) => { int r = cmp(a.Value, b.Value); return r != 0 ? r : a.Key.CompareTo(b.Key); });
        for (int i = 0; i < list.Count; i++) list[i] = keyed[i].Value;
    }

    /// <summary>
    /// Names are compared by ordinal character codes in this stub, while NGUI uses string.Compare,
    /// which follows the current culture, so names that differ only in case or accents may sort
    /// differently.
    /// </summary>
    public static int SortByName(Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); }
    public static int SortHorizontal(Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); }
    public static int SortVertical(Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); }

    /// <summary>Lays the children out now: cell (x, y) goes to (x * cellWidth, -y * cellHeight), then the
    /// block is shifted so its pivot sits at the grid's origin.</summary>
    [ContextMenu("Execute")]
    public virtual void Reposition()
    {
        mReposition = false;
        List<Transform> list = GetChildList();
        int x = 0, y = 0, maxX = 0, maxY = 0;
        if (arrangement == Arrangement.CellSnap)
        {
            foreach (Transform t in list)
            {
                Vector3 p = t.localPosition;
                if (cellWidth > 0) p.x = Mathf.Round(p.x / cellWidth) * cellWidth;
                if (cellHeight > 0) p.y = Mathf.Round(p.y / cellHeight) * cellHeight;
                t.localPosition = p;
            }
        }
        else
        {
            foreach (Transform t in list)
            {
                float z = t.localPosition.z;
                t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
                maxX = Math.Max(maxX, x);
                maxY = Math.Max(maxY, y);
                if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
            }
            if (pivot != UIWidget.Pivot.TopLeft && list.Count > 0)
            {
                Vector2 po = NGUIMath.GetPivotOffset(pivot);
                float w = (arrangement == Arrangement.Horizontal ? maxX : maxY) * cellWidth;
                float h = (arrangement == Arrangement.Horizontal ? maxY : maxX) * cellHeight;
                Vector3 shift = new Vector3(Mathf.LerpUnclamped(0f, w, po.x), Mathf.LerpUnclamped(-h, 0f, po.y), 0f);
                foreach (Transform t in list) t.localPosition -= shift;
            }
        }
        if (keepWithinPanel) ConstrainWithinPanel();
        onReposition?.Invoke();
    }

    public void ConstrainWithinPanel()
    {
        UIPanel p = NGUITools.FindInParents<UIPanel>(gameObject);
        if (p != null) p.ConstrainTargetToBounds(transform, true);
    }
}

/// <summary>Places children in rows and columns sized by each child's widgets.</summary>
public class UITable : MonoBehaviour
{
    public delegate void OnReposition();
    public enum Direction { Down, Up }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public int columns;
    public Direction direction = Direction.Down;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public bool hideInactive = true;
    public bool keepWithinPanel;
    public Vector2 padding = Vector2.zero;
    public OnReposition onReposition;
    public Comparison<Transform> onCustomSort;

    [NonSerialized] protected bool mReposition;

    public bool repositionNow { get { return mReposition; } set { if (value) { mReposition = true; enabled = true; } } }

    protected virtual void Start() { Reposition(); }

    protected virtual void LateUpdate()
    {
        if (mReposition) Reposition();
    }

    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        Transform t = transform;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform c = t.GetChild(i);
            if (!hideInactive || c.gameObject.activeSelf) list.Add(c);
        }
        Comparison<Transform> cmp = sorting == Sorting.Alphabetic ? UIGrid.SortByName : sorting == Sorting.Horizontal ? UIGrid.SortHorizontal :
            sorting == Sorting.Vertical ? UIGrid.SortVertical : sorting == Sorting.Custom ? onCustomSort : null;
        if (cmp != null)
        {
            List<Transform> copy = new List<Transform>(list);
            // Ties fall back to each child's index in the unsorted copy, so equal children keep
            // their order; NGUI's plain List.Sort gives no such promise.
            list.Sort((a, b) => { int r = cmp(a, b); return r != 0 ? r : copy.IndexOf(a).CompareTo(copy.IndexOf(b)); });
        }
        else Sort(list);
        return list;
    }

    protected virtual void Sort(List<Transform> list) { }

    /// <summary>Lays the children out now. Each column is as wide as its widest child and each row as
    /// tall as its tallest, plus padding on both sides; a child's top-left corner goes to its cell's.</summary>
    [ContextMenu("Execute")]
    public virtual void Reposition()
    {
        mReposition = false;
        List<Transform> list = GetChildList();
        int cols = columns > 0 ? columns : Math.Max(1, list.Count);
        int rows = list.Count == 0 ? 0 : (list.Count + cols - 1) / cols;
        Bounds[] bounds = new Bounds[list.Count];
        float[] colW = new float[cols], rowH = new float[rows];
        for (int i = 0; i < list.Count; i++)
        {
            bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i]);
            Vector3 s = Vector3.Scale(bounds[i].size, list[i].localScale);
            colW[i % cols] = Mathf.Max(colW[i % cols], s.x);
            rowH[i / cols] = Mathf.Max(rowH[i / cols], s.y);
        }
        float yOffset = 0f;
        for (int r = 0; r < rows; r++)
        {
            float xOffset = 0f;
            for (int c = 0; c < cols; c++)
            {
                int i = r * cols + c;
                if (i >= list.Count) break;
                Transform t = list[i];
                Vector3 sc = t.localScale;
                Vector3 min = Vector3.Scale(bounds[i].min, sc), max = Vector3.Scale(bounds[i].max, sc);
                float px = xOffset + padding.x - min.x;
                float py = direction == Direction.Down ? -(yOffset + padding.y) - max.y : yOffset + padding.y - min.y;
                t.localPosition = new Vector3(px, py, t.localPosition.z);
                xOffset += colW[c] + padding.x * 2f;
            }
            yOffset += rowH[r] + padding.y * 2f;
        }
        if (pivot != UIWidget.Pivot.TopLeft && list.Count > 0)
        {
            float w = 0f;
            foreach (float cw in colW) w += cw + padding.x * 2f;
            Vector2 po = NGUIMath.GetPivotOffset(pivot);
            float h = yOffset;
            float sy = direction == Direction.Down ? Mathf.LerpUnclamped(-h, 0f, po.y) : Mathf.LerpUnclamped(0f, h, po.y);
            Vector3 shift = new Vector3(Mathf.LerpUnclamped(0f, w, po.x), sy, 0f);
            foreach (Transform t in list) t.localPosition -= shift;
        }
        if (keepWithinPanel)
        {
            UIPanel p = NGUITools.FindInParents<UIPanel>(gameObject);
            if (p != null) p.ConstrainTargetToBounds(transform, true);
        }
        onReposition?.Invoke();
    }
}
