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
}
