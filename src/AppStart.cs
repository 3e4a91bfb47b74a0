using UnityEngine;
using ZalleVik;

/// <summary>
/// The object Unity starts: holds the start settings and creates the game's parts.
/// </summary>
public class AppStart : MonoBehaviour
{
    public static AppStart Instance;

    /// <summary>Login server address when no external server is used.</summary>
    public string Server_IP = "127.0.0.1";
    public bool useExternalServer = false;
    public string External_Server_IP = string.Empty;
    public uint accountType = 0;
    /// <summary>The colours of a refused and of an accepted aim.</summary>
    public Color32 Red = new Color32(255, 0, 0, 255);
    public Color32 Blue = new Color32(0, 0, 255, 255);

    void Awake()
    {
        Instance = this;
        gameObject.AddComponent<AppGame>();
        GameObject resources = new GameObject("ResourceManager");
        resources.transform.parent = transform;
        resources.AddComponent<ResourceManager>();
        gameObject.AddComponent<UnityWebRequestHelper>();
        DataManager.Init();
        ActivityMgr.Instance.LoadAllActivity();
        gameObject.AddComponent<MPEventManager>();
        gameObject.AddComponent<CoolDownMgr>();
        GameObject sceneCamera = new GameObject("SceneCamera") { tag = "MainCamera" };
        sceneCamera.transform.parent = transform;
        sceneCamera.AddComponent<Camera>();
        sceneCamera.AddComponent<CameraController>();
        CombatLogMgr.Instance.Init();
        CreateUILayer();
        Hero.MyHero = new Hero();
        new GameSession(Hero.MyHero);
        MPEventManager.Instance.AddEventHandlerOfObj(this, OnMPEvent);
        // The login server is asked for the resource configuration as soon as it answers.
        GlobalSession.m_Instance = new GlobalSession(Hero.MyHero);
        GlobalSession.m_Instance.m_opStatus = GlobalSession.OpStatus.eOpStat_GetRes;
        GlobalSession.m_Instance.Connect();
        Debug.Log("AppStart: awake, server " + Server_IP);
    }

    /// <summary>The login server has listed the account's characters: the game enters with the first, if any.</summary>
    private void OnMPEvent(MPEventArgs args)
    {
        if (args.Type == MPETypes.CHARACTER_LIST_UPDATE && ServerDataCache.Instance.CharacterList.m_Characters.Count > 0)
        {
            GameSession.Instance.EnterGame(ServerDataCache.Instance.CharacterList.m_Characters[0]);
        }
    }

    /// <summary>
    /// The UI root with its camera, the form manager, the main layer, the bubble managers, the main
    /// screen with its shortcut hints and the select popup.
    /// </summary>
    private void CreateUILayer()
    {
        GameObject uiRoot = new GameObject("UI Root");
        uiRoot.layer = LayerMask.NameToLayer("UI");
        uiRoot.AddComponent<UIRoot>();
        GameObject cameraObject = new GameObject("Camera");
        cameraObject.layer = uiRoot.layer;
        cameraObject.transform.parent = uiRoot.transform;
        Camera uiCamera = cameraObject.AddComponent<Camera>();
        uiCamera.orthographic = true;
        uiCamera.orthographicSize = 1f;
        uiCamera.cullingMask = 1 << uiRoot.layer;
        FormManager formManager = uiRoot.AddComponent<FormManager>();
        formManager.m_UiCamera = uiCamera;
        uiRoot.AddComponent<UIMainLayer>();
        uiRoot.AddComponent<BubblingBoxManager>();
        uiRoot.AddComponent<PromptBoxMgr>();
        MainView mainView = NGUITools.AddChild(uiRoot, Resources.Load<GameObject>("UI/MainView")).GetComponent<MainView>();
        mainView.m_ShortcutHint = NGUITools.AddChild(mainView.gameObject, Resources.Load<GameObject>("UI/ShortcutHint")).GetComponent<ShortcutHint>();
        NGUITools.AddChild(uiRoot, Resources.Load<GameObject>("UI/sdm_SelectView"));
    }

    void Start()
    {
        Debug.Log("AppStart: started");
    }
}
