/// <summary>
/// Helpers the forms share.
/// </summary>
public static class UnityHelper
{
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
}
