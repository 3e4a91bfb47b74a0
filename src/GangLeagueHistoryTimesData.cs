using ZalleVik;

/// <summary>A round of the gang league in the history's round list.</summary>
public class GangLeagueHistoryTimesData : UIItemData
{
    public uint nTimes;

    public GangLeagueHistoryTimesData(uint times)
    {
        nTimes = times;
    }
}
