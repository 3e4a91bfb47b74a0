using ZalleVik;

/// <summary>
/// One reward or item shown in the UI: an item (pItem), or, without one, an amount of a currency.
/// </summary>
public class UIGameItemData : UIItemData
{
    public Item pItem;
    public CurrencyType currencyType;
    public uint number;
}
