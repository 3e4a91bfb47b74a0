using ZalleVik;

/// <summary>
/// One line of a draw win log: who won which item, how many, and when (server seconds).
/// </summary>
public class LotteryWinLog : UIItemData
{
    public string name;
    public uint itemId;
    public uint count;
    public uint timeStamp;

    /// <summary>Reads the winner's name, the item id, the count and the time, in that order.</summary>
    public void Read(NetPacket packet)
    {
        packet.Read(out name);
        packet.Read(out itemId);
        packet.Read(out count);
        packet.Read(out timeStamp);
    }
}
