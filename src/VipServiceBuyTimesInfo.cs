using System.Collections.Generic;

/// <summary>
/// How many uses one purchase of a VIP service adds (by service type).
/// </summary>
public class VipServiceBuyTimesInfo
{
    public static Dictionary<uint, VipServiceBuyTimesInfo> mTemplateList = new Dictionary<uint, VipServiceBuyTimesInfo>();

    public uint servicetype;
    public uint nChangeTimes;
}
