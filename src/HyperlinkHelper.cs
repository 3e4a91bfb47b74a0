using UnityEngine;
using ZalleVik;

/// <summary>
/// Follows the game's links ("kind:argument", as in "[url=voice:...]"): "form:name" opens that form.
/// </summary>
public class HyperlinkHelper : MonoBehaviour
{
    /// <summary>Follows a link; false when the link is of no kind the game knows, or its form has no view.</summary>
    public static bool ProcessUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return false;
        }
        int colon = url.IndexOf(':');
        if (colon < 0 || url.Substring(0, colon) != "form")
        {
            return false;
        }
        return UIMainLayer.Instance.PushForm(url.Substring(colon + 1)) != null;
    }

    /// <summary>
    /// Follows the link its label shows: the "[url=...]" in the label's text, or the whole text.
    /// </summary>
    public void OnClickEvent()
    {
        // The button hides itself before following its link, so inactive labels count.
        UILabel label = GetComponentInChildren<UILabel>(true);
        if (label == null)
        {
            return;
        }
        string url = label.text;
        int start = url.IndexOf("[url=");
        if (start >= 0)
        {
            start += 5;
            int end = url.IndexOf(']', start);
            url = end < 0 ? url.Substring(start) : url.Substring(start, end - start);
        }
        ProcessUrl(url);
    }
}
