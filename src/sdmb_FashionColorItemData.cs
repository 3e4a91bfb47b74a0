using ZalleVik;

/// <summary>
/// A list item of the outfit colours: the colour's swatch and whether it is locked (not unlocked,
/// or its rental over).
/// </summary>
public class sdmb_FashionColorItemData : UIItemData
{
    public string m_Color;
    public bool m_bLocked;
}
