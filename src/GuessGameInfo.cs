/// <summary>
/// The state of the guess-card game the server sends when it opens: the round left unfinished and
/// the day's counts.
/// </summary>
public class GuessGameInfo
{
    public uint nMainType;
    public uint nHasLastPlay;
    public uint nPopConfirmBox;
    public uint nLastPlayType;
    public uint nLastPlayWinTimes;
    public uint nLastPlayCompleteTimes;
    public string strLastPlayResult;
    public uint nTodayPlayTimes;
    public uint nTodayTotalTimes;

    public void Reset()
    {
        nMainType = 0;
        nHasLastPlay = 0;
        nPopConfirmBox = 0;
        nLastPlayType = 0;
        nLastPlayWinTimes = 0;
        nLastPlayCompleteTimes = 0;
        strLastPlayResult = string.Empty;
        nTodayPlayTimes = 0;
        nTodayTotalTimes = 0;
    }
}
