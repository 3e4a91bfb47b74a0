/*
 * Data for one horcrux slot: template id, level, experience and the bRed flag.
 */
using ZalleVik;

public class sdmb_HorcruxesItemData : UIItemData
{
    public uint nBaseId = 0;
    public uint nLevel = 0;
    public uint nExp = 0;
    public bool bRed = false;
}
