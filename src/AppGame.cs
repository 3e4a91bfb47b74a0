using System.Collections.Generic;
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

    /// <summary>The other players in the scene, by guid.</summary>
    public Dictionary<ObjGUID, PlayerController> m_PlayersDir = new Dictionary<ObjGUID, PlayerController>();

    /// <summary>Seconds the map stays frozen (a floor's start banner counts it down).</summary>
    public float m_MapFreezeTime;

    /// <summary>The sounds the game asked to play, the last at the end (there is no sound device).</summary>
    public List<string> m_PlayedAudio = new List<string>();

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
        CombatLogMgr.Instance.Update();
        if (m_TimeSlowEnd >= 0f && Time.unscaledTime >= m_TimeSlowEnd)
        {
            m_TimeSlowEnd = -1f;
            Time.timeScale = 1f;
        }
    }

    /// <summary>The height of the screen in UI units (the UI root's adapted height); the screen's own without a root.</summary>
    public static int GetAdaptationHeight()
    {
        return UIRoot.list.Count > 0 ? UIRoot.list[0].activeHeight : Screen.height;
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

    public void PlayAudio(string audioName, bool bLoop = false)
    {
        m_PlayedAudio.Add(audioName);
    }

    /// <summary>A sound played at a place in the world.</summary>
    public void PlayAudio(string audioName, bool bLoop, Vector3 position)
    {
        PlayAudio(audioName, bLoop);
        AudioController.Play(audioName);
    }

    /// <summary>Slows time to scale for duration seconds (of real time).</summary>
    public void StartTimeSlow(float scale, float duration)
    {
        Time.timeScale = scale;
        m_TimeSlowEnd = Time.unscaledTime + duration;
    }

    private float m_TimeSlowEnd = -1f;

    /// <summary>The scene object of a server object, null when it is not in the scene.</summary>
    public GameObject GetGameObject(ObjGUID guid)
    {
        foreach (LocatableController controller in Object.FindObjectsOfType<LocatableController>())
        {
            if (controller._locatable != null && controller._locatable.Guid == guid)
            {
                return controller.gameObject;
            }
        }
        return null;
    }

    /// <summary>A component of the scene object of a server object; null when it is not in the scene.</summary>
    public T GetGameObjectComponent<T>(ObjGUID guid) where T : Component
    {
        GameObject go = GetGameObject(guid);
        return go != null ? go.GetComponent<T>() : null;
    }

    /// <summary>The controller of a server object, null when it is not in the scene.</summary>
    public LocatableController GetLocatableController(ObjGUID guid)
    {
        GameObject go = GetGameObject(guid);
        return go != null ? go.GetComponent<LocatableController>() : null;
    }

    /// <summary>The quests have changed: the NPCs of the map redraw their quest marks.</summary>
    public void RefreshEnterMapNPCs()
    {
        foreach (NpcController controller in Object.FindObjectsOfType<NpcController>())
        {
            Npc npc = controller.GetLocatable<Npc>();
            if (npc != null)
            {
                npc.TriggerRefreshQuestState();
            }
        }
    }

    /// <summary>
    /// Shows the model at path in a UI texture: an object named by the path under parent (the
    /// texture when null) that the model is loaded into through ResourceManager, the model told to
    /// onLoaded once there; the caller shows and hides the object.
    /// </summary>
    public GameObject DrawNpcModel(UITexture texture, string path, Transform parent, System.Action<GameObject> onLoaded)
    {
        GameObject model = new GameObject(path);
        model.transform.SetParent(parent != null ? parent : texture.transform, false);
        LoadFinishedGameObject load = new LoadFinishedGameObject();
        load._holder = model;
        if (onLoaded != null)
        {
            load._callBack = (obj, _customParams) => onLoaded(obj as GameObject);
        }
        ResourceManager.Instance.LoadObjectBundle(path, load);
        return model;
    }
}
