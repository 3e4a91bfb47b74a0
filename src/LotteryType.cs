using System.Collections.Generic;

/// <summary>
/// A kind of draw (row n of the table is lottery type n): the bonus currency a draw of it gives,
/// its currency type (0 for none) and amount.
/// </summary>
public class LotteryType
{
    public static List<LotteryType> mTemplateList = new List<LotteryType>();

    public int addmoney;
    public uint addmoneynum;
}
