/// <summary>
/// Top-level ranking categories numbered 0 to 2, including player and gang.
/// </summary>
public enum ERANK_TYPE
{
    E_RT_PLAYER = 0,
    E_RT_WANFA = 1,
    E_RT_GANG = 2,
}
