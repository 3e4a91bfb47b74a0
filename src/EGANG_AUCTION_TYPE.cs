/// <summary>
/// Implicit values 0 and 1.
/// </summary>
enum EGANG_AUCTION_TYPE
{
    E_GAT_INNER,     // 本帮帮众可见
    E_GAT_GLOBAL,     // 世界显示
}
