/// <summary>
/// An illusion of another player's mount: its id and level.
/// </summary>
public class sg_CharDetailMountItemData : ZalleVik.UIItemData
{
    public uint nMountId;
    public uint nLevel;
}
