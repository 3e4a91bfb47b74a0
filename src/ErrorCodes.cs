/// <summary>
/// Result codes of the little game packets (the little game error range, GErrorCode.LittleGameBegin).
/// </summary>
public enum ErrorCodes
{
    OK = 0,
    /// <summary>The game is already open.</summary>
    ERR_ACTIVITY_ON = 5001,
}
