using ZalleVik;

/// <summary>
/// A wing the hero holds, as the wing view lists it: the item, where it lies, and its row of the
/// wing table.
/// </summary>
public class WingDataServer : UIItemData
{
    public uint guid;
    public uint gsid;
    public uint playerId;
    public uint wingId;
    public uint slotId;
    public uint isEquiped;
    public uint expiresTime;
    public Item item;
    public Wing_base wing_base;
    public uint quality;
}
