using ZalleVik;

/// <summary>
/// One daily slot of the bought benefit: its slot, its reward and its state.
/// </summary>
public class sngx_DayBenefitAfterBuyItemData : UIItemData
{
    public int slotIndex;
    public int nReward;
    public OPERATION_PRIZE_STATE state;
}
