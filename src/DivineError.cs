/// <summary>
/// Result codes from 5200: success, not enough money, already full, unknown error.
/// </summary>
enum DivineError
{
    DIVINE_ERROR_OK = 5200,
    DIVINE_ERROR_NOT_ENOUGH_MONEY,     //银币不足
    DIVINE_ERROR_NO_NEED_TO_CHARGE,     //已充满
    DIVINE_ERROR_UNKNOWN_ERROR,     //未知错误
}
