using System.Collections.Generic;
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

/// <summary>
/// Keeps, per download step, the version the server offers and the one the client has, and the
/// files that must be fetched for the steps that are behind.
/// </summary>
public class DownLoadManager
{
    public static readonly DownLoadManager Instance = new DownLoadManager();

    /// <summary>Where the resources are downloaded from.</summary>
    public static string SERVER_RES_URL = string.Empty;

    private int[] mServerVersion = new int[(int)DownLoadStep.DLS_Count];
    private int[] mClientVersion = new int[(int)DownLoadStep.DLS_Count];
    private List<string>[] mNeedFiles = new List<string>[(int)DownLoadStep.DLS_Count];
    private uint[] mNeedSize = new uint[(int)DownLoadStep.DLS_Count];

    public void SetServerVersion(DownLoadStep step, int version)
    {
        mServerVersion[(int)step] = version;
    }

    public void SetClientVersion(DownLoadStep step, int version)
    {
        mClientVersion[(int)step] = version;
    }

    /// <summary>Whether the server offers a newer version than the client has for this step.</summary>
    public bool IsShouldUpdate(DownLoadStep step)
    {
        return mServerVersion[(int)step] > mClientVersion[(int)step];
    }

    public void AddNeedDownLoadFiles(DownLoadStep step, string fileName, uint size)
    {
        if (mNeedFiles[(int)step] == null)
        {
            mNeedFiles[(int)step] = new List<string>();
        }
        mNeedFiles[(int)step].Add(fileName);
        mNeedSize[(int)step] += size;
    }

    public List<string> GetNeedDownLoadFiles(DownLoadStep step)
    {
        return mNeedFiles[(int)step] ?? new List<string>();
    }
}
