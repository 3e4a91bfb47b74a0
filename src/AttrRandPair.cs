using ZalleVik;

/// <summary>
/// An attribute id with its value and the value at the next level, as item data of a list cell.
/// </summary>
public class AttrRandPair : UIItemData
{
    public uint id;
    public uint value;
    public uint nextValue;
}
