/*
 * Pairs a required item id with its count and an enough flag.
 */
using ZalleVik;

public class RequireItem : UIItemData
{
    public uint m_itemid = 0;
    public uint m_nRequireNum = 0; //需要的数量
    public bool m_bEnough = false;  //是否足够
};
