using UnityEngine;

/// <summary>
/// The running game: AppStart creates it and later parts hang off it. It holds the build's
/// identity that the login server is told, and the phone platform bridge.
/// </summary>
public class AppGame : MonoBehaviour
{
    public static AppGame Instance;

    /// <summary>Where the client's resources came from: the package, or a download.</summary>
    public enum CLIENTRESTYPE
    {
        NONE,
        PACKAGE,
        DOWNLOAD,
    }

    public int m_platform;
    public uint channelType = (uint)ChannelType.CT_LOCAL;
    /// <summary>The channel the login server reports for a token login.</summary>
    public uint alChannelType;
    public string identifer;
    public string appid = string.Empty;
    public int buildserverversion = 1;
    public int buildclientversion = 1;
    public string AppFileName = string.Empty;
    public int AppFileSize;
    public CLIENTRESTYPE m_ClientResType = CLIENTRESTYPE.NONE;
    public CLIENTRESTYPE m_DownType = CLIENTRESTYPE.NONE;

    public UnityPlugin m_UnityPlugin = new UnityPlugin();
    public UnityPlugin m_UnityPlugin1;
    /// <summary>Holds pooled objects while they wait unused (inactive).</summary>
    public GameObject _CacheRoot;

    void Awake()
    {
        Instance = this;
        m_platform = (int)Application.platform;
        identifer = Application.identifier;
        m_UnityPlugin1 = m_UnityPlugin;
        _CacheRoot = new GameObject("_CacheRoot");
        _CacheRoot.transform.parent = transform;
        _CacheRoot.SetActive(false);
    }

    /// <summary>Runs the sessions: their packets are handled on the main thread.</summary>
    void Update()
    {
        if (GlobalSession.m_Instance != null)
        {
            GlobalSession.m_Instance.Update();
        }
        if (GameSession.Instance != null)
        {
            GameSession.Instance.Update();
        }
    }

    /// <summary>The kind of device: 1 Android, 2 iPhone, 0 any other.</summary>
    public uint GetPhoneType()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                return 1;
            case RuntimePlatform.IPhonePlayer:
                return 2;
            default:
                return 0;
        }
    }
}
