/// <summary>
/// Result codes of the little game packets (the little game error range, GErrorCode.LittleGameBegin).
/// Success is the range's first code, E_LGE_SUCCESS of LittleGameError.
/// </summary>
public enum ErrorCodes
{
    OK = 5000,
    /// <summary>The game is already open: the next code that LittleGameError leaves free, after E_LGE_TIMES_OUT (5001).</summary>
    ERR_ACTIVITY_ON = 5002,
}
