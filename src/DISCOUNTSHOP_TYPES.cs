/// <summary>
/// Two gift bag kinds, valued 1 and 2, with no zero member.
/// </summary>
public enum DISCOUNTSHOP_TYPES
{
    GIFTBAG_IMMOBILIZATION = 1,
    GIFTBAG_RANDOM = 2,
}
