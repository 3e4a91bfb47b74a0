using UnityEngine;

/// <summary>
/// Implicit values 0 to 5. DLS_S_None is the default.
/// </summary>
public enum DownLoadState
{
    DLS_S_None,
    DLS_S_Check,
    DLS_S_Pop,
    DLS_S_Pop_Wait,
    DLS_S_Doing,
    DLS_S_Finished,
}

/// <summary>
/// DLS_Count is implicitly 7, the number of steps before it.
/// </summary>
public enum DownLoadStep
{
    DLS_None,
    DLS_NewVersion,
    DLS_Initialize,
    DLS_EnterDown,
    DLS_DllDown,
    DLS_Silence,    
    DLS_Finished,
    DLS_Count
}

/// <summary>
/// DLET_None (0) means no error.
/// </summary>
public enum DownLoadErrorType
{
    DLET_None,
    DLET_MD5CheckError,
    DLET_WWWDownError,
}
