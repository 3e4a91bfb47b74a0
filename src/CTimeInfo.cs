/// <summary>
/// A time zone: the windows of each day (seconds from midnight of the server's clock, begin
/// inclusive, end exclusive) in which something is open.
/// </summary>
public class CTimeInfo
{
    public const uint SECONDS_A_DAY = 86400;

    public uint id;
    public uint[] begin = new uint[0];
    public uint[] end = new uint[0];

    /// <summary>The window the server's clock is in, -1 when none.</summary>
    private int GetCurrentZone()
    {
        uint now = Hero.MyHero.GameServerTime % SECONDS_A_DAY;
        for (int i = 0; i < begin.Length && i < end.Length; i++)
        {
            if (now >= begin[i] && now < end[i])
            {
                return i;
            }
        }
        return -1;
    }

    public bool IsInTimeZones()
    {
        return GetCurrentZone() >= 0;
    }

    /// <summary>When the current window ends (server time), 0 outside the windows.</summary>
    public ulong GetExpireTs()
    {
        int zone = GetCurrentZone();
        if (zone < 0)
        {
            return 0;
        }
        uint today = Hero.MyHero.GameServerTime - Hero.MyHero.GameServerTime % SECONDS_A_DAY;
        return (ulong)today + end[zone];
    }
}
