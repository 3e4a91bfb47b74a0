/// <summary>
/// Broadcast call kinds: standalone, or sent along with store or pharmacy operations.
/// </summary>
public enum EGANG_CALL_TYPE
{
    E_GCT_PURE                  = 0,            // 不随大型活动一起勾选广播
    E_GCT_INDUSTRY_STORE        = 1,            // 随行会资金运营一起勾选广播
    E_GCT_INDUSTRY_PHARMACY     = 2,            // 随行会药草运营一起勾选广播
}
