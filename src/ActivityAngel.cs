using ZalleVik;

/// <summary>A difficulty of the angel copy: the map it is played on.</summary>
public class ActivityAngel : UIItemData
{
    public uint id;
    public uint mapId;
}
