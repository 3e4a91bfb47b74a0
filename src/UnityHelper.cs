/// <summary>
/// Helpers the forms share.
/// </summary>
public static class UnityHelper
{
    /// <summary>Tells the player that he has too few ingots and should recharge.</summary>
    public static void ShowChargeMsg()
    {
        MessageManager.Instance.PopMsgBox(DataManager.GetStringLangById(40000076), DataManager.GetCommandName(CommandName.eOK), null);
    }
}
