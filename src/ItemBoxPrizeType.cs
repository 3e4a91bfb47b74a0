/// <summary>
/// Two prize kinds. Money is 0, so an unset value reads as Money.
/// </summary>
public enum ItemBoxPrizeType
    {
        ItemBoxPrize_Money,
        ItemBoxPrize_Item
    }
