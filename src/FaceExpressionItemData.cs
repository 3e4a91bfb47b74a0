using ZalleVik;

/// <summary>
/// An emoticon of the face grid: its sprite and the expression set it comes from.
/// </summary>
public class FaceExpressionItemData : UIItemData
{
    public UIFaceExpression uiFaceExpression;
    public string spriteName = string.Empty;
}
