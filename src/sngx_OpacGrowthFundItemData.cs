using ZalleVik;

/// <summary>
/// One tier of the growth fund: the level reached and the level needed, its payout and state.
/// </summary>
public class sngx_OpacGrowthFundItemData : UIItemData
{
    public int nIndex;
    public uint nCurrent;
    public uint nTarget;
    public uint nMoney;
    public OPERATION_PRIZE_STATE state;
}
