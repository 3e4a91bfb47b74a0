/// <summary>
/// Camp result codes counting up from 3100: success, not balanced, level too low.
/// </summary>
enum CampError
{
    Camp_Success = 3100,
    Camp_Not_Balance,
    Camp_Lv_Not_Enough,
}
