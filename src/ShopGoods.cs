/// <summary>
/// One goods entry of a store: the item, the currency (a CurrencyType) it sells for and its price.
/// </summary>
public class ShopGoods
{
    public uint id;
    public uint itemid;
    public uint currency;
    public uint sellprice;
}
