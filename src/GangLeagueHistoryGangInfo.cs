using ZalleVik;

/// <summary>A gang in a round of the gang league's history: its place, name and score.</summary>
public class GangLeagueHistoryGangInfo : UIItemData
{
    public uint nRank;
    public string strGangName = string.Empty;
    public uint nScore;
}
