using System.Collections.Generic;

/// <summary>
/// The prize of an activity: its item box (mPrizeStr, the box id as text) and its team rule
/// (mTeamLimit: 0 any team, 1 alone only, n a team of n), with the rule's text.
/// </summary>
public class ActivityPrize
{
    public static Dictionary<uint, ActivityPrize> mTemplateList = new Dictionary<uint, ActivityPrize>();

    public uint mId;
    public string mPrizeStr = string.Empty;
    public uint mTeamLimit;
    public string TeamLimitStr = string.Empty;

    public bool IsSingleOnly
    {
        get { return mTeamLimit == 1; }
    }

    public bool IsNoNumLimit
    {
        get { return mTeamLimit == 0; }
    }

    public uint LimitMemNum
    {
        get { return mTeamLimit; }
    }
}
