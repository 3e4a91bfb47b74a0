/// <summary>
/// The hero's draw details from the server, by E_LOTTERY_TYPE: free draws left and when the next
/// free draw comes (server seconds).
/// </summary>
public class LotteryConfigData
{
    public uint[] mFreeTimes = new uint[(int)E_LOTTERY_TYPE.DESTINY_LOOTERY_ITEM + 1];
    public uint[] mNextFreeTime = new uint[(int)E_LOTTERY_TYPE.DESTINY_LOOTERY_ITEM + 1];

    /// <summary>A count, then each entry's lottery type, free draws left and next free time.</summary>
    public void PacketTo(NetPacket packet)
    {
        packet.Read(out uint count);
        for (uint i = 0; i < count; i++)
        {
            packet.Read(out uint type);
            packet.Read(out uint freeTimes);
            packet.Read(out uint nextFreeTime);
            if (type < mFreeTimes.Length)
            {
                mFreeTimes[type] = freeTimes;
                mNextFreeTime[type] = nextFreeTime;
            }
        }
    }
}
