using ZalleVik;

/// <summary>
/// A monster type of the manual: its name, the summed levels and max levels of its monsters, and
/// whether one of them can level up.
/// </summary>
public class sngx_MonsterTypeItemData : UIItemData
{
    public uint nType;
    public string strTypeName = string.Empty;
    public uint nLevel;
    public uint nTotalLevel;
    public bool bRedDot;
}
