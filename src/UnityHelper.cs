/// <summary>
/// Helpers the forms share.
/// </summary>
public static class UnityHelper
{
    /// <summary>A server time stamp (seconds since 1970, UTC) as a date.</summary>
    public static System.DateTime ConvertIntDatetime(uint time)
    {
        return new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds(time);
    }

    /// <summary>The first object named name under go (go itself included), depth first; null when none.</summary>
    public static UnityEngine.GameObject Find(UnityEngine.GameObject go, string name)
    {
        if (go.name == name)
        {
            return go;
        }
        foreach (UnityEngine.Transform child in go.transform)
        {
            UnityEngine.GameObject found = Find(child.gameObject, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>Tells the player that he has too few ingots and should recharge.</summary>
    public static void ShowChargeMsg()
    {
        MessageManager.Instance.PopMsgBox(DataManager.GetStringLangById(40000076), DataManager.GetCommandName(CommandName.eOK), null);
    }

    /// <summary>
    /// Sets a button up: usable (bShow) or greyed out, the text of its label at fontSize, and its
    /// sprite when spriteName is not empty.
    /// </summary>
    public static void ShowOrHideBtn(UIButton btn, bool bShow, string text, string spriteName, int fontSize)
    {
        btn.isEnabled = bShow;
        if (spriteName.Length > 0)
        {
            btn.normalSprite = spriteName;
        }
        UILabel label = btn.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = text;
            label.fontSize = fontSize;
        }
    }
}
