using System.Collections.Generic;

/// <summary>
/// The time zones of the game (by id), loaded from the TimeZone table.
/// </summary>
public class CTimeZoneMgr
{
    public static readonly CTimeZoneMgr Instance = new CTimeZoneMgr();

    public Dictionary<uint, CTimeInfo> mTimeInfos = new Dictionary<uint, CTimeInfo>();

    /// <summary>A time zone, null when there is none of that id.</summary>
    public CTimeInfo GetTimeInfo(uint id)
    {
        CTimeInfo info;
        return mTimeInfos.TryGetValue(id, out info) ? info : null;
    }
}
