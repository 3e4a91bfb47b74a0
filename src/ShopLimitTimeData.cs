/// <summary>
/// A limited-time sale of the shop: its goods group and when it ends (server time).
/// </summary>
public class ShopLimitTimeData
{
    public uint shopTimes;
    public uint endTime;
}
