/// <summary>
/// 0 means start and 1 means end.
/// </summary>
public enum EGANG_LEVELUP_STATUS
{
    E_GLS_START = 0,    // 升级开始
    E_GLS_END = 1       // 升级结束
}
