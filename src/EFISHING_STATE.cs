/// <summary>
/// Implicit values 0 to 4 in state order. E_FS_NONE is the default.
/// </summary>
public enum EFISHING_STATE
{
    E_FS_NONE,      // 无
    E_FS_WAIT_START,    // 等待收杆中
    E_FS_START,     // 可以收杆
    E_FS_WAIT_PUTAWAY,  // 已经收杆
    E_FS_END,       // 结束
}
