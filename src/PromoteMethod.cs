using ZalleVik;

/// <summary>A way to grow stronger: its icon, its name and the red-dot node that says it can be done now.</summary>
public class PromoteMethod : UIItemData
{
    public uint id;
    public uint nIconId;
    public uint nNameId;
    public uint nCondintion;
}
