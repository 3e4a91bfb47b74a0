using System.Collections.Generic;
using ZalleVik;

/// <summary>
/// The cached rows of one ranking board; dirty when a row changed since the board was shown.
/// </summary>
public class CRankList
{
    public List<UIItemData> mRankList = new List<UIItemData>();
    public bool mbIsDirty;
}
