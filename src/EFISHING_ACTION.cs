/// <summary>
/// Fishing actions in order: start reeling in, get the fish, finish.
/// </summary>
enum EFISHING_ACTION
{
    E_FA_START = 0,     // 开始收杆
    E_FA_GET_FISH,
    E_FA_FINISH,
}
