using UnityEngine;

/// <summary>
/// The emoticon set: an atlas of face sprites. A face goes into chat text as the emoticon markup
/// [es:spriteName], the same markup the voice link uses for its icon.
/// </summary>
public class UIFaceExpression : MonoBehaviour
{
    public UIAtlas atlas;

    public string GetFaceExpressionSymbolStringFromSpriteName(string spriteName)
    {
        return StringBuilderManager.FormatStr("[es:", spriteName, "]");
    }
}
