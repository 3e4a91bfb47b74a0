/// <summary>
/// Codes 688 to 691 bracket the cooldown-clearing results, and ClearErrEnd follows implicitly at
/// 692.
/// </summary>
public enum ClearCDError
{
    ClearCDBegin = 688,
    ClearCDErrorOK = 689,
    ErrClearNoEnoughMoney = 690,
    ErrNotNeedClear = 691,
    ClearErrEnd,
}
