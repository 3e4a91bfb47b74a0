/// <summary>
/// Dine result codes counting up from 3800 in declaration order.
/// </summary>
enum DineError
{
    Dine_Success = 3800,
    Dine_Begin,
    Dine_NotStart,
    Dine_End,
    Dine_DrinkOver,
    Dine_WoodOver,   
    Dine_WoodTotalOver,
    Dine_ItemNotEnough,
    Dine_BindGoldNotEnough,
}
