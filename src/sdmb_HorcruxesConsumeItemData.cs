/*
 * Data for one consumed-item slot: item id, quality, needed count and owned count.
 */
using ZalleVik;

public class sdmb_HorcruxesConsumeItemData : UIItemData
{
    public uint nItemId = 0;
    public int nQuality = 0;
    public uint nNeedCount = 0;
    public uint nHaveCount = 0;
}
