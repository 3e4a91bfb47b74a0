using ZalleVik;

/// <summary>
/// A row of an attribute list: a name (an attribute type, or a language id when bIsStringId), the
/// value and the value at the next level; at the max level there is no next value.
/// </summary>
public class sngx_AttrPairItemData : UIItemData
{
    public uint nId;
    public bool bIsStringId;
    public uint nValue;
    public uint nNextValue;
    public bool bIsMax;

    public sngx_AttrPairItemData(uint id, uint value, bool isStringId)
    {
        nId = id;
        nValue = value;
        bIsStringId = isStringId;
    }

    public sngx_AttrPairItemData(AttrPair attr) : this(attr.id, attr.value, false)
    {
    }
}
