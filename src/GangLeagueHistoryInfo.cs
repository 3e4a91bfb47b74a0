using System.Collections.Generic;
using ZalleVik;

/// <summary>
/// One round of the gang league's history: how many rounds there are, which round this is, and
/// its gangs (GangLeagueHistoryGangInfo).
/// </summary>
public class GangLeagueHistoryInfo
{
    public uint nMaxTimes;
    public uint nCurInfoTimes;
    public List<UIItemData> m_listGangInfo = new List<UIItemData>();
}
