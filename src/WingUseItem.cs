/// <summary>
/// A wing material and how many times the hero's wings have taken it.
/// </summary>
public class WingUseItem
{
    public Wing_useitem wing_useitem;
    public uint useItemNum;
}
