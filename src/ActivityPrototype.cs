using System.Collections.Generic;

/// <summary>
/// A row of the activity calendar: the activity's kind and group, texts and command link, join
/// limits, the time it runs (server time and a time zone), its sort place, its team target, red
/// dot, gang flag, bonus time zone and factor, and its prize.
/// </summary>
public class ActivityPrototype
{
    public static Dictionary<uint, ActivityPrototype> mTemplateList = new Dictionary<uint, ActivityPrototype>();

    public uint m_nActId;
    public uint m_nType;
    public uint m_nSubType;
    public uint m_nGroupId;
    public string m_sName = string.Empty;
    public string m_sDes = string.Empty;
    public string m_sCommandUrl = string.Empty;
    public uint m_nClass;
    public uint m_nMaxCount;
    public uint m_nShowMaxCount;
    public uint m_nJoinLimit;
    public uint m_nStartTime;
    public uint m_nEndTime;
    public uint m_nLevelLimit;
    public uint m_nLivenessLimit;
    public uint m_nTimeZoneId;
    public uint m_nSortIndex;
    public uint m_nTeamTargetId;
    public uint m_RedDotId;
    public bool bIsGangActivity;
    public uint m_nBonusTimeZoneId;
    public uint m_nExtFactor;
    public uint m_nPrizeId;
}
