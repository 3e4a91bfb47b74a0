// Stand-in replacement for the NGUI UI library (not NGUI): the widget classes. Widgets keep the
// state the game sets (color, alpha, depth, size, pivot, sprite, texture, text) and compute their
// rectangles from it. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of widgets and panels: an alpha that multiplies down the hierarchy.</summary>
public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }

    /// <summary>This rectangle's alpha times the alpha of the rectangles above it.</summary>
    public virtual float finalAlpha
    {
        get
        {
            UIRect p = parent;
            return p != null ? p.finalAlpha * alpha : alpha;
        }
    }

    /// <summary>The nearest widget or panel above this one.</summary>
    public UIRect parent
    {
        get
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                UIRect r = t.GetComponent<UIRect>();
                if (r != null) return r;
            }
            return null;
        }
    }

    public UIRoot root { get { return NGUITools.FindInParents<UIRoot>(gameObject); } }

    public abstract Vector3[] localCorners { get; }

    public Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            for (int i = 0; i < c.Length; i++) c[i] = transform.TransformPoint(c[i]);
            return c;
        }
    }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected Pivot mPivot = Pivot.Center;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth;
    [SerializeField] protected Material mMat;
    [SerializeField] protected Vector4 mDrawRegion = new Vector4(0f, 0f, 1f, 1f);

    public Color color { get { return mColor; } set { if (mColor != value) { mColor = value; MarkAsChanged(); } } }
    public override float alpha { get { return mColor.a; } set { if (mColor.a != value) { mColor.a = value; MarkAsChanged(); } } }
    public int depth { get { return mDepth; } set { mDepth = value; } }

    public int width { get { return mWidth; } set { SetDimensions(value, mHeight); } }
    public int height { get { return mHeight; } set { SetDimensions(mWidth, value); } }

    public virtual void SetDimensions(int w, int h)
    {
        w = Math.Max(w, 0);
        h = Math.Max(h, 0);
        if (w == mWidth && h == mHeight) return;
        mWidth = w;
        mHeight = h;
        OnResize();
        MarkAsChanged();
    }

    /// <summary>Changing the pivot keeps the widget's rectangle where it is, moving the transform.</summary>
    public Pivot pivot
    {
        get { return mPivot; }
        set
        {
            if (mPivot == value) return;
            Vector3 before = localCorners[0];
            mPivot = value;
            Vector3 after = localCorners[0];
            transform.localPosition += transform.localRotation * Vector3.Scale(transform.localScale, before - after);
            MarkAsChanged();
        }
    }

    /// <summary>Sets the pivot without moving the widget.</summary>
    public Pivot rawPivot { get { return mPivot; } set { if (mPivot != value) { mPivot = value; MarkAsChanged(); } } }
    public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

    /// <summary>The part of the rectangle that is drawn (x0, y0, x1, y1 as fractions).</summary>
    public Vector4 drawRegion { get { return mDrawRegion; } set { mDrawRegion = value; MarkAsChanged(); } }

    public virtual Material material { get { return mMat; } set { mMat = value; } }
    public virtual Texture mainTexture { get { return mMat != null ? mMat.mainTexture : null; } set { } }

    /// <summary>The first panel at or above this widget.</summary>
    public UIPanel panel { get { return NGUITools.FindInParents<UIPanel>(gameObject); } }

    /// <summary>Corners in local space: bottom-left, top-left, top-right, bottom-right.</summary>
    public override Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * mWidth, y0 = -po.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
            return new[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
        }
    }

    /// <summary>The rectangle as bounds in local space, or relative to the given transform.</summary>
    public Bounds CalculateBounds() { return CalculateBounds(null); }
    public Bounds CalculateBounds(Transform relativeParent)
    {
        Vector3[] c = localCorners;
        if (relativeParent != null)
            for (int i = 0; i < 4; i++) c[i] = relativeParent.InverseTransformPoint(transform.TransformPoint(c[i]));
        Bounds b = new Bounds(c[0], Vector3.zero);
        for (int i = 1; i < 4; i++) b.Encapsulate(c[i]);
        return b;
    }

    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
    }

    public virtual void MarkAsChanged() { }
    protected virtual void OnResize() { }
}

public class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }

    [SerializeField] protected Type mType = Type.Simple;
    [SerializeField] protected FillDirection mFillDirection = FillDirection.Radial360;
    [SerializeField] protected float mFillAmount = 1f;
    [SerializeField] protected bool mInvert;

    public virtual Type type { get { return mType; } set { mType = value; MarkAsChanged(); } }
    public FillDirection fillDirection { get { return mFillDirection; } set { mFillDirection = value; MarkAsChanged(); } }
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); MarkAsChanged(); } }
    public bool invert { get { return mInvert; } set { mInvert = value; MarkAsChanged(); } }
}

/// <summary>One sprite's rectangle inside an atlas.</summary>
[Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int x, y, width, height;
    public int paddingLeft, paddingRight, paddingTop, paddingBottom;
}

/// <summary>A named set of sprites; here just the list of names and rectangles (no texture is read).</summary>
public class UIAtlas : MonoBehaviour
{
    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

    public List<UISpriteData> spriteList { get { return mSprites; } set { mSprites = value ?? new List<UISpriteData>(); } }

    public UISpriteData GetSprite(string spriteName)
    {
        if (string.IsNullOrEmpty(spriteName)) return null;
        foreach (UISpriteData s in mSprites) if (s != null && s.name == spriteName) return s;
        return null;
    }
}

public class UISprite : UIBasicSprite
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;

    public UIAtlas atlas { get { return mAtlas; } set { if (mAtlas != value) { mAtlas = value; MarkAsChanged(); } } }
    public string spriteName { get { return mSpriteName; } set { if (mSpriteName != value) { mSpriteName = value; MarkAsChanged(); } } }
    public bool isValid { get { return GetAtlasSprite() != null; } }

    public UISpriteData GetAtlasSprite() { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; }

    /// <summary>Takes the sprite's own size from the atlas, for simple and filled sprites.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UISpriteData sp = GetAtlasSprite();
        if (sp != null && (mType == Type.Simple || mType == Type.Filled))
            SetDimensions(sp.width + sp.paddingLeft + sp.paddingRight, sp.height + sp.paddingTop + sp.paddingBottom);
    }
}

public class UITexture : UIBasicSprite
{
    [SerializeField] Texture mTexture;
    [SerializeField] Shader mShader;
    [SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

    public override Texture mainTexture
    {
        get { return mTexture != null ? mTexture : mMat != null ? mMat.mainTexture : null; }
        set { if (mTexture != value) { mTexture = value; MarkAsChanged(); } }
    }
    public override Material material { get { return mMat; } set { mMat = value; MarkAsChanged(); } }
    public Shader shader { get { return mMat != null ? mMat.shader : mShader; } set { mShader = value; } }
    public Rect uvRect { get { return mRect; } set { mRect = value; MarkAsChanged(); } }

    /// <summary>Takes the texture's size.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        Texture tex = mainTexture;
        if (tex != null && (mType == Type.Simple || mType == Type.Filled))
            SetDimensions(Mathf.RoundToInt(tex.width * mRect.width), Mathf.RoundToInt(tex.height * mRect.height));
    }
}

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
    [SerializeField] bool mEncoding = true;
    [SerializeField] int mMaxLineCount;
    [SerializeField] Color mGradientTop = Color.white;
    [SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);
    [NonSerialized] Vector2 mPrintedSize;
    [NonSerialized] string mProcessedText;
    [NonSerialized] bool mChanged = true;

    public string text
    {
        get { return mText; }
        set
        {
            if (value == null) value = "";
            if (mText == value) return;
            mText = value;
            MarkAsChanged();
        }
    }
    public int fontSize { get { return mFontSize; } set { value = Mathf.Clamp(value, 0, 256); if (mFontSize != value) { mFontSize = value; MarkAsChanged(); } } }
    public Overflow overflowMethod { get { return mOverflow; } set { if (mOverflow != value) { mOverflow = value; MarkAsChanged(); } } }
    /// <summary>Markup such as [ff0000], [-], [b] is read as markup and takes no room.</summary>
    public bool supportEncoding { get { return mEncoding; } set { mEncoding = value; MarkAsChanged(); } }
    /// <summary>At most this many lines are kept (0: no limit).</summary>
    public int maxLineCount { get { return mMaxLineCount; } set { mMaxLineCount = Math.Max(0, value); MarkAsChanged(); } }
    public Color gradientTop { get { return mGradientTop; } set { mGradientTop = value; } }
    public Color gradientBottom { get { return mGradientBottom; } set { mGradientBottom = value; } }

    /// <summary>Size the text takes (see NGUIText), wrapped to the width unless the label resizes freely.</summary>
    public Vector2 printedSize { get { ProcessText(); return mPrintedSize; } }
    /// <summary>The text as laid out: wrapped and cut to the line limit, markup kept.</summary>
    public string processedText { get { ProcessText(); return mProcessedText; } }

    public override Vector3[] localCorners { get { ProcessText(); return base.localCorners; } }

    /// <summary>A label that resizes itself (ResizeFreely, ResizeHeight) takes its new size at once.</summary>
    public override void MarkAsChanged()
    {
        mChanged = true;
        if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight) ProcessText();
    }
    protected override void OnResize() { mChanged = true; }

    /// <summary>Sets NGUIText's state from this label, as the label's own measuring does.</summary>
    public void UpdateNGUIText()
    {
        NGUIText.fontSize = mFontSize;
        NGUIText.encoding = mEncoding;
        NGUIText.maxLines = mMaxLineCount;
        NGUIText.rectWidth = mOverflow == Overflow.ResizeFreely ? 1000000 : mWidth;
        NGUIText.rectHeight = mOverflow == Overflow.ClampContent ? mHeight : 1000000;
    }

    public void ProcessText()
    {
        if (!mChanged) return;
        mChanged = false;
        UpdateNGUIText();
        NGUIText.WrapText(mText, out mProcessedText);
        mPrintedSize = NGUIText.CalculatePrintedSize(mProcessedText);
        if (mOverflow == Overflow.ResizeFreely)
        {
            mWidth = Mathf.Max(Mathf.CeilToInt(mPrintedSize.x), 2);
            mHeight = Mathf.Max(Mathf.CeilToInt(mPrintedSize.y), 2);
        }
        else if (mOverflow == Overflow.ResizeHeight) mHeight = Mathf.Max(Mathf.CeilToInt(mPrintedSize.y), 2);
    }

    /// <summary>Sizes the label to its whole text on one line per line break (the height only, for ResizeHeight).</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mOverflow == Overflow.ResizeFreely) return;
        UpdateNGUIText();
        NGUIText.rectWidth = 1000000;
        Vector2 size = NGUIText.CalculatePrintedSize(mText);
        if (mOverflow != Overflow.ResizeHeight) mWidth = Mathf.Max(Mathf.CeilToInt(size.x), 2);
        mHeight = Mathf.Max(Mathf.CeilToInt(size.y), 2);
        mChanged = true;
    }
}

/// <summary>Text measuring by a plain rule: a wide (CJK) glyph is fontSize across, any other glyph
/// half that; a line is fontSize high. Markup such as [ff0000] or [b] takes no room.</summary>
public static class NGUIText
{
    public static int fontSize = 16;
    public static int rectWidth = 1000000;
    public static int rectHeight = 1000000;
    public static int maxLines;
    public static bool encoding = true;

    static readonly System.Text.RegularExpressions.Regex s_Symbol = new System.Text.RegularExpressions.Regex(
        @"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bius]|/?sub|/?sup|/?c|url=[^\]]*|/url)\]");

    public static string StripSymbols(string text)
    {
        return string.IsNullOrEmpty(text) ? text : s_Symbol.Replace(text, "");
    }

    static bool IsWide(char c)
    {
        return c >= 0x1100 && (c <= 0x115F || c >= 0x2E80 && c <= 0xA4CF || c >= 0xAC00 && c <= 0xD7A3 ||
            c >= 0xF900 && c <= 0xFAFF || c >= 0xFE30 && c <= 0xFE4F || c >= 0xFF00 && c <= 0xFF60 || c >= 0xFFE0 && c <= 0xFFE6);
    }

    public static float GetGlyphWidth(char c) { return IsWide(c) ? fontSize : fontSize * 0.5f; }

    /// <summary>Width and height of the text at the current settings (no wrapping).</summary>
    public static Vector2 CalculatePrintedSize(string text)
    {
        if (string.IsNullOrEmpty(text)) return Vector2.zero;
        if (encoding) text = StripSymbols(text);
        string[] lines = text.Split('\n');
        float w = 0f;
        foreach (string line in lines)
        {
            float lw = 0f;
            foreach (char c in line) lw += GetGlyphWidth(c);
            w = Mathf.Max(w, lw);
        }
        float h = lines.Length * fontSize;
        return new Vector2(w, h);
    }

    /// <summary>Breaks lines longer than rectWidth (at a space where there is one) and cuts to maxLines
    /// and rectHeight. False when text had to be cut.</summary>
    public static bool WrapText(string text, out string finalText)
    {
        finalText = "";
        if (string.IsNullOrEmpty(text)) return true;
        List<string> lines = new List<string>();
        foreach (string raw in text.Split('\n'))
        {
            string line = raw;
            while (true)
            {
                int cut = FitLength(line);
                if (cut >= line.Length) { lines.Add(line); break; }
                int space = line.LastIndexOf(' ', cut > 0 ? cut - 1 : 0, cut > 0 ? cut : 1);
                int end = space > 0 ? space : Math.Max(cut, 1);
                lines.Add(line.Substring(0, end));
                line = line.Substring(end).TrimStart(' ');
                if (line.Length == 0) break;
            }
        }
        int limit = maxLines > 0 ? maxLines : int.MaxValue;
        int byHeight = rectHeight / Math.Max(1, fontSize);
        limit = Math.Max(1, Math.Min(limit, byHeight));
        bool fits = lines.Count <= limit;
        if (!fits) lines.RemoveRange(limit, lines.Count - limit);
        finalText = string.Join("\n", lines);
        return fits;
    }

    /// <summary>How many characters of the line fit in rectWidth (markup is skipped, not counted).</summary>
    static int FitLength(string line)
    {
        float w = 0f;
        int i = 0;
        while (i < line.Length)
        {
            if (encoding && line[i] == '[')
            {
                System.Text.RegularExpressions.Match m = s_Symbol.Match(line, i);
                if (m.Success && m.Index == i) { i += m.Length; continue; }
            }
            float gw = GetGlyphWidth(line[i]);
            if (w + gw > rectWidth && i > 0) return i;
            w += gw;
            i++;
        }
        return line.Length;
    }
}
