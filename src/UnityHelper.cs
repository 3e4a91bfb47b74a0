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

    /// <summary>Tells the player that he has too few ingots and should recharge.</summary>
    public static void ShowChargeMsg()
    {
        MessageManager.Instance.PopMsgBox(DataManager.GetStringLangById(40000076), DataManager.GetCommandName(CommandName.eOK), null);
    }
}
