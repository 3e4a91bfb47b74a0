/*
 * Loads and caches Unity AssetBundles and Resources assets for the game through a single
 * persistent MonoBehaviour. Bundle loads go through LoadObjectBundle, which first serves an asset
 * from a bundle already in m_ObjectBundle and otherwise starts the LoadAsset coroutine. That
 * coroutine throttles concurrent loads with a ResourceMutex, opens the bundle file asynchronously,
 * registers it and then hands the asset to a LoadFinishedProcessor callback. Bundles queued as
 * unused are unloaded by a once-per-second timer after 180 seconds. The class also checks and
 * stores a downloaded replacement game assembly, finds GUI, atlas and texture assets with
 * Resources fallbacks, and pools shadow objects.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
		
using UnityEngine;
using Object = UnityEngine.Object;

public class ResourceManager : MonoBehaviour
{		
    /// 继承自MonoBehaviour的单例模式（挂载到具体的GameObject上）
    private static ResourceManager mInstance = null;
    public static ResourceManager Instance
    {
        get { return mInstance; }
    }

    private void Awake()
    {
        // 如果静态的引用不为空，并且不是自己
        if (Instance != null)
        {
			// A second manager destroys its whole GameObject, not just this component, so any
			// other components on that object go with it.
			GameObject.Destroy(gameObject);
            return;
        }

        // 自己为第一个
        mInstance = this;        
    }

    void Start()
    {
        // Runs the timed unload check once per second from the first frame. InvokeRepeating finds
        // the method by name, so renaming the parameterless overload stops the unloading without
        // any error.
        InvokeRepeating("CheckWaitDisposeAssetBundle", 0, 1);
        // Keeps the manager and its bundle cache alive across scene loads.
        GameObject.DontDestroyOnLoad(this);
	}

	void OnDestroy()
	{
        if (mInstance == this)
            mInstance = null;
	}

    /// <summary>
    /// Unloads every queued bundle at once, ignoring the 180-second grace period.
    /// </summary>
    public void ClearAllWaitAssetBundle()
    {
        CheckWaitDisposeAssetBundle(true);
    }

    /// <summary>
    /// Bundles waiting to be unloaded. Entries leave through RemoveWaitDisposeAssetBundle or when
    /// the timed check unloads them.
    /// </summary>
    List<AssetBundleRef> m_waitDisposeAssetBundle = new List<AssetBundleRef>();

    /// <summary>
    /// Loaded bundles keyed by the bundle path given to the loaders, such as "Gui/gui" or
    /// "Texture/name". There is at most one entry per key.
    /// </summary>
    Dictionary<string, AssetBundleRef> m_ObjectBundle = new Dictionary<string, AssetBundleRef>();

    public void AddWaitDisposeAssetBundle(AssetBundleRef assetBundleRef)
    {
        // The same ref can be queued more than once. List.Remove takes out only the first match.
        m_waitDisposeAssetBundle.Add(assetBundleRef);
    }

    public void RemoveWaitDisposeAssetBundle(AssetBundleRef assetBundleRef)
    {
        m_waitDisposeAssetBundle.Remove(assetBundleRef);
    }

    void CheckWaitDisposeAssetBundle()
    {
        CheckWaitDisposeAssetBundle(false);
    }

    /// <summary>
    /// Walks the queue with a manual index because RemoveAt shifts later entries down, so the index
    /// advances only when nothing is removed. Outside a flush it stops after the first unload, so
    /// at most one bundle is freed per one-second tick. Example: with unUseTime 10 and
    /// realtimeSinceStartup 200, 190 &gt; 180 and that bundle is unloaded; at 185 it would be kept.
    /// </summary>
    void CheckWaitDisposeAssetBundle(bool isFlush)
    {
        if (m_waitDisposeAssetBundle.Count == 0)
        {
            return;
        }

        List<AssetBundleRef> unLoadAssetBundle = new List<AssetBundleRef>();

        float realtimeSinceStartup = Time.realtimeSinceStartup;
        int i = 0;
        while (i < m_waitDisposeAssetBundle.Count)
        {
            if (isFlush || realtimeSinceStartup - m_waitDisposeAssetBundle[i].unUseTime > 180)
            {
                // Unloading also drops the m_ObjectBundle entry, so a later load for that path
                // reads the file again.
                UnLoadObjectBundle(m_waitDisposeAssetBundle[i].assetBundleFileName);
                m_waitDisposeAssetBundle.RemoveAt(i);
                if (!isFlush)
                {
                    break;
                }
            }
            else
            {
                ++i;
            }
        }
    }

    public string GetBundlePath(uint resId)
    {
        // Joins a directory chosen from the id with the database path for the same id.
        return ResourcePath.GetBundleDirById(resId) + DataManager.GetResourceDBPath(resId);
    }

    #region Csharp 升级

    /// <summary>
    /// Stays 0 until make_table has filled table; crc32 builds the table lazily on first use.
    /// </summary>
    private int have_table = 0;

    /// <summary>
    /// Reflected form of the standard CRC-32 polynomial, processed low bit first.
    /// </summary>
    uint  POLYNOMIAL = 0xEDB88320;
    uint[] table = new uint[256];
    /* make CRC lookup table used by table algorithms */
    private void make_table ()
    {
        have_table = 1;
        // Each entry is the CRC of one byte value after eight shift-and-conditional-xor steps.
        for (uint i = 0; i < 256; i++) {
            table[i] = i;
            for (uint  j = 0; j < 8; j++)
            {
                table[i] = (table[i] >> 1) ^ ((table[i] & 1)!=0 ? POLYNOMIAL : 0);
            }
        }
    }

    /// <summary>
    /// Standard CRC-32 over the first len bytes of buff. The running value is inverted before and
    /// after the loop, and each byte picks a table entry by its xor with the low 8 bits. Passing
    /// crc 0 starts a fresh checksum.
    /// </summary>
    private uint crc32(uint crc, byte[] buff, int len)
    {
        if (have_table == 0)
        {
            make_table();
        }
        crc = ~crc;
        for (int i = 0; i < len; i++)
        {
            crc = crc >> 8 ^ table[(crc ^ buff[i]) & 0xff];

        }
        return ~crc;

    }

    /// <summary>
    /// Version of the installed assembly. An update must carry a larger version to be written
    /// unless a forced update is set. Being a public serialized field, a value set in the Inspector
    /// overrides 429.
    /// </summary>
    public int m_localCsharpVersion = 429;

    /// <summary>
    /// 从dll文件
    /// </summary>
    uint GetCsharpVersion(string path)
    {
        // Reads the version from the trailer layout that ApplyCsharpUpdate checks: the 4 bytes
        // starting 8 bytes before the end, read as a uint in platform byte order. Missing files
        // and files of 8 bytes or fewer give 0.
        string sDataFilePath = path;
        uint csharpversion = 0;
        Debug.LogWarning("InitLocalCsharp path:" + sDataFilePath);

        if (File.Exists(sDataFilePath))
        {
            Debug.LogWarning("InitLocalCsharp File.Exists" + sDataFilePath);
            using FileStream stream = (new FileStream(sDataFilePath, FileMode.Open));
            if (stream != null && stream.Length > 8)
            {
                stream.Seek(-8, SeekOrigin.End);
                var tmp = new byte[sizeof(uint)];

                // Only the version half of the trailer is read; the checksum in the last 4 bytes
                // is not checked here.
                stream.Read(tmp, 0, 4);
                csharpversion = BitConverter.ToUInt32(tmp, 0);
                Debug.LogWarning("InitLocalCsharp local version" + csharpversion);
            }
        }
        return csharpversion;
    }

    public void InitLocalCsharp()
    {
        // Only logs the compiled-in version; nothing is read from disk here.
        Debug.LogWarning("InitLocalCsharp m_localCsharpVersion," + m_localCsharpVersion);

    }

    private string GetCsharpLocalPath()
    {
        return Application.dataPath + "/assets/bin/Data/Managed/Assembly-CSharp.dll";
    }
    private string GetCsharpUpdatePath()
    {
        // Builds the Android app-private files directory from the app identifier, so this path
        // form only fits Android.
        string assetPath = "/data/data/" + AppGame.Instance.identifer + "/files";
        return assetPath + "/Csharp_Update.dll";
    }

    /// <summary>
    /// Expects data to end with an 8-byte trailer: a uint version, then a uint CRC-32 of everything
    /// before the trailer. Example: a 1000-byte payload checks bytes 0 to 991, reads the version at
    /// offset 992 and the CRC at offset 996. The whole array, trailer included, is written, so
    /// GetCsharpVersion can read the version back from the file.
    /// </summary>
    public void ApplyCsharpUpdate(byte[] data)
    {
        // Too short to hold the trailer, so it returns without touching the force flag.
        if (data.Length < 8)
        {
            return;
        }

        string path = GetCsharpUpdatePath();

        uint crc = crc32(0, data, data.Length - 8);
        uint version = BitConverter.ToUInt32(data, data.Length - 8);
        uint crcDoule = BitConverter.ToUInt32(data, data.Length - 4);


        // On a checksum mismatch nothing is written. The force flag also stays set, because the
        // early return skips the reset at the end.
        if (crc != crcDoule)
        {
            Debug.LogWarning("check Csharp_Update crc failed"+crcDoule+":"+crc);
            return;
        }

        
        // A forced update writes even an equal or older version.
        if (GameSetting.Instance.m_bForceUpdateDll || m_localCsharpVersion<version)
        {
            Debug.LogWarning(path + ",Csharp_Update do Update to " + version);
            // FileMode.Create replaces any earlier update file.
            FileStream img = new FileStream(path, FileMode.Create);
            img.Write(data, 0, data.Length);
            img.Close();
            // ConfirmRestart is both the OK handler and the close listener, so dismissing the box
            // either way restarts the app.
            MessageBox msgBox = MessageManager.Instance.PopMsgBox(DataManager.GetStringLangById(400100119), DataManager.GetCommandName(CommandName.eOK), ConfirmRestart);
            
            //是否需要立即退出游戏，确保下一次打开游戏时是新的dll才执行
            msgBox.Closelistener = ConfirmRestart;
        }
        else
        {
            Debug.LogWarning("Csharp_Update don't Update " + version + ":" + m_localCsharpVersion);
        }

        // Reached for both an applied and a skipped update, so a force request is used only once.
        GameSetting.Instance.m_bForceUpdateDll = false;
        GameSetting.Instance.Save();
    }

    private void ConfirmRestart(MessageBox messageBox)
    {
        // Calls the restart on both plugin objects in turn.
        AppGame.Instance.m_UnityPlugin.ReStartApp();
        AppGame.Instance.m_UnityPlugin1.DoReStartApp();
    }

    /// <summary>
    /// Tracks which bundle paths are being loaded. MutexCount is the number held right now and
    /// drives both throttling and load progress.
    /// </summary>
    private ResourceMutex _resource_lock_ = new ResourceMutex();

    //index for listen
    public int LoadCount()
    {
        return _resource_lock_.MutexCount;
    }
    public bool IsLoadFinish()
    {
        // True when no bundle load holds the mutex; scene loads never take it.
        return _resource_lock_.MutexCount <= 0;
    }

    //通过id来加载资源
    public UnityEngine.Object GetAssetById(uint id)
    {
        //获取path
        string path = DataManager.GetAssetOrBundlePathById(id);
        // The resolved path is loaded only through Resources, never from m_ObjectBundle.
        return GetAssetByPath(path);
    }

    public GameObject GetPlayerGameObject( PlayerClass playerClass )
    {
        string szPath = null;
        // Any class not listed leaves szPath null.
        switch( playerClass )
        {
        case PlayerClass.CLASS_LONGQIANG:
            szPath = "BuiltIn/Player/35000_player_huashan";
            break;
        case PlayerClass.CLASS_XINGGUAN:
            szPath = "BuiltIn/Player/35001_player_pilitang";
            break;
        case PlayerClass.CLASS_JIANXIA:
            szPath = "BuiltIn/Player/35002_player_kunlun";
            break;
        case PlayerClass.CLASS_YUNSHUIGONG:
            szPath = "BuiltIn/Player/35003_player_tangmen";
            break;	
        }
        return Resources.Load(szPath) as GameObject;
    }

    //直接传入路径和名称来加载资源
    public UnityEngine.Object GetAssetByPath(string path)
    {
        // Null or empty paths return null without calling Resources.
        if (string.IsNullOrEmpty(path))
        {
            Debug.Log("there is not Path : " + path);
            return null;
        }

        UnityEngine.Object ret = null;

        ret = Resources.Load(path);
        return ret;
    }


    public bool HasResourcebundle(string prefabPath)
    {
        // Same check as IsHasAssetbundle: whether the bundle is registered in m_ObjectBundle, not
        // whether its file exists.
        if (m_ObjectBundle.ContainsKey(prefabPath))
            return true;
        else
            return false;
    }

    public Object GetLoadedObjectBundle(string assetBundleName, string assetPath)
    {
        // Loads synchronously from a bundle that is already loaded. Returns null if the bundle is
        // not loaded, the asset is missing, or LoadAsset throws; the exception is only logged.
        // This skips the AssetBundleRef cache and reference counting.
        if (m_ObjectBundle.ContainsKey(assetBundleName))
        {
            Debug.Log("Load Asset:" + assetPath);
            try
            {
				return m_ObjectBundle[assetBundleName].assetBundle.LoadAsset(assetPath);
            }
            catch (Exception e)
            {
                Debug.LogFormat("Load Asset Bundle Error {0} : {1} {2}", assetBundleName, assetPath, e.ToString());
            }
        }
        return null;
    }

    public AssetBundle GetLoadedAssetBundle(string prefabPath)
    {
        if (m_ObjectBundle.ContainsKey(prefabPath))
        {
            return m_ObjectBundle[prefabPath].assetBundle;
        }
        return null;
    }

    public bool IsHasAssetbundle(string prefabPath)
    {
        if (m_ObjectBundle.ContainsKey(prefabPath))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    protected void AddObjectBundle(string prefabPath, AssetBundle assetBundle)
    {
        // A duplicate path is logged and ignored, and the earlier entry is kept.
        if (m_ObjectBundle.ContainsKey(prefabPath))
        {
            Debug.LogError("Same Bundle Added" + prefabPath);
            return;
        }

		// Wraps the freshly loaded bundle in an AssetBundleRef keyed by its path.
		AssetBundleRef newAssetBundleRef = new AssetBundleRef();
		newAssetBundleRef.assetBundle = assetBundle;
		newAssetBundleRef.assetBundleFileName = prefabPath;
		m_ObjectBundle[prefabPath] = newAssetBundleRef;
        Debug.Log("Load AssetBundle : " + prefabPath);
    }

    /// <summary>
    /// 载入Object
    /// </summary>
    public void LoadObjectBundle(string prefabPath, string fileName, LoadFinishedProcessor _customParams)
    {
        // An empty path fails at once through the callback instead of starting a coroutine.
        if (string.IsNullOrEmpty(prefabPath))
        {
            Debug.Log("there is not Resource Path : " + prefabPath);
            if (_customParams != null)
                _customParams.OnLoadAssetFailed();

            return;
        }
        // Fast path: with a file name and a processor, a bundle that is already loaded serves the
        // asset synchronously, and IsFinished tells whether that happened. Otherwise the coroutine
        // loads the bundle first.
        if (!string.IsNullOrEmpty(fileName) && _customParams != null)
        {
            CheckAssetBundleRef(prefabPath, fileName, _customParams);
            if (_customParams.IsFinished)
                return;
        }
        StartCoroutine(LoadAsset(prefabPath, fileName, _customParams));
    }
	
    /// <summary>
    /// 载入assetbundle中与其同名的资源
    /// </summary>
    public void LoadObjectBundle(string prefabPath, LoadFinishedProcessor _customParams)
    {
		// Uses the bundle path's file name without extension as the asset name, so "Effect/fire01"
		// loads asset "fire01". Both names on the processor are overwritten.
		_customParams.assetBundleName = prefabPath;
		_customParams.assetName = Path.GetFileNameWithoutExtension(prefabPath);
		LoadObjectBundle(prefabPath, _customParams.assetName, _customParams);		
    }

	void CheckAssetBundleRef(string prefabPath, string fileName, LoadFinishedProcessor _customParams)
	{
		// Delivers the asset and sets IsFinished when the bundle is already in m_ObjectBundle.
		// When the bundle is absent it only sets IsFinished to false, so the caller knows to load
		// it.
		AssetBundleRef assetBundleRef = null;
		if(!m_ObjectBundle.TryGetValue(prefabPath, out assetBundleRef))
		{
			_customParams.IsFinished = false;
			return;
		}
		if(string.IsNullOrEmpty(fileName))
		{
			// An empty file name means the caller wants the bundle itself: its Ref is set to -1
			// and the callback gets the ref with a null asset.
			assetBundleRef.Ref = -1;
            Debug.Log("All In AssetBundle " + prefabPath);
            _customParams.IsFinished = true;
			_customParams.OnLoadAssetFinished(assetBundleRef, null);
			return;
		}
		// GetAssetBundleObject is tried before loading from the bundle itself.
		Object asset = assetBundleRef.GetAssetBundleObject(fileName);
		if(asset == null)
		{
			// AddRef and DelRef bracket the synchronous lookup and LoadAsset call.
			assetBundleRef.AddRef();
			Debug.Log("Load Asset:" + fileName);
			try
            {
				asset = assetBundleRef.GetAssetBundleObject(fileName);
				if (asset == null)
                    asset = assetBundleRef.assetBundle.LoadAsset(fileName);
            }
            catch (Exception e)
            {
                // An exception is logged and leaves asset null, which reports failure below.
                Debug.LogFormat("Load Asset Bundle Error {0} : {1} {2}", prefabPath, fileName, e.ToString());
            }
			assetBundleRef.DelRef();
		}
		if(_customParams != null)
        {
			if (asset == null) 
                _customParams.OnLoadAssetFailed();
			else 
                _customParams.OnLoadAssetFinished(assetBundleRef, asset);
        }

		_customParams.IsFinished = true;
	}

    void LoadAssetCallBackFailed(LoadFinishedProcessor _customParams)
    {
        // Exceptions thrown by the failure callback are only logged, so the coroutine still
        // reaches its yield break.
        if (_customParams == null)
            return;
        try
        {
            _customParams.OnLoadAssetFailed();
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    public IEnumerator LoadAsset(string prefabPath, string fileName, LoadFinishedProcessor _customParams)
    {
        if (string.IsNullOrEmpty(prefabPath))
            yield break;


        // Throttle: while more than five paths hold the mutex, wait one frame at a time.
        while (_resource_lock_.MutexCount > 5)
        {
            yield return WaitFunc.waitForEndFrame;
        }

        // Only one coroutine loads a given path at a time; others wait in the mutex's coroutine
        // for that path.
        if (!_resource_lock_.try_lock(prefabPath))
            yield return StartCoroutine(_resource_lock_.try_lock_croutine(prefabPath));

        if (_customParams == null)
            _customParams = new LoadFinishedProcessor();

        // Checked again after the lock, because another coroutine may have loaded this bundle
        // while this one waited. The lock is released before leaving.
        CheckAssetBundleRef(prefabPath, fileName, _customParams);
        if (_customParams.IsFinished)
        {
            _resource_lock_.unlock(prefabPath);
            yield break;
        }

        bool isNotExists = false;
        string bundleFile = GetAssetResourcePath(prefabPath, out isNotExists);
        AssetBundle assetBundle = null;

        // Every exit after locking releases the path, so waiting loads of the same bundle can go
        // on.
        if (isNotExists)
        {
            _resource_lock_.unlock(prefabPath);
            LoadAssetCallBackFailed(_customParams);
            yield break;
        }

        Debug.Log("Begin Load AssetBundle : " + prefabPath);
        {
            AssetBundleCreateRequest acr = AssetBundle.LoadFromFileAsync(bundleFile);
            yield return acr;
            assetBundle = acr.assetBundle;
        }

        // Released before registering. AddObjectBundle and the check below run without yielding,
        // so no waiter resumes in between.
        _resource_lock_.unlock(prefabPath);

        if (assetBundle == null)
        {
            LoadAssetCallBackFailed(_customParams);
            yield break;
        }
        AddObjectBundle(prefabPath, assetBundle);
        // This second check now finds the bundle and delivers the asset or the failure.
        CheckAssetBundleRef(prefabPath, fileName, _customParams);
    }

    public void LoadScene(string sceneName, LoadSceneProcessor loadSceneProcessor)
    {
        StartCoroutine(LoadSceneItem(sceneName, loadSceneProcessor));
    }

    public IEnumerator LoadSceneItem(string sceneName, LoadSceneProcessor loadSceneProcessor)
    {
        // Scene bundles are looked up under ResourcePath.SceneDir and skip both the mutex and the
        // m_ObjectBundle cache. The processor receives null when the file is missing or fails to
        // load.
        bool isNotExists = false;
        string bundleFile = GetAssetResourcePath(ResourcePath.SceneDir + sceneName, out isNotExists);
        AssetBundle assetBundle = null;

        if (isNotExists)
        {
            Debug.Log("LoadAssetBundleFromFile error:" + sceneName);
            loadSceneProcessor.OnLoadAssetFinished(assetBundle);
            yield break;
        }

        Debug.Log("Begin Load AssetBundle : " + bundleFile);
        {
            AssetBundleCreateRequest acr = AssetBundle.LoadFromFileAsync(bundleFile);
            yield return acr;
            assetBundle = acr.assetBundle;
        }

        if (assetBundle == null)
        {
            Debug.LogWarning("<<<<<<<<<<<<<<<<<<<<<<<<<<< acr.assetBundle = null");
        }

        loadSceneProcessor.OnLoadAssetFinished(assetBundle);
    }

    /// <summary>
    /// 载入内置资源
    /// </summary>
    public UnityEngine.Object GetBuiltIn(string name, System.Type systemTypeInstance)
    {
        // Built-in assets live under a BuiltIn folder in Resources, so name "Player/Shadow" loads
        // "BuiltIn/Player/Shadow".
        string path = "BuiltIn/" + name;
        return Resources.Load(path, systemTypeInstance);
	}

    /// <summary>
    /// 载入特效存储为UI粒子特效
    /// </summary>
    public void CreateUISfxFromBundle(GameObject container, string prefabPath, bool bOnlyParticle = false, bool bClip = false)
	{
        // Runs after the effect is loaded. It reads the loaded object's parent as the holder, so
        // the instance must already be parented.
        LoadFinishedProcessor.LoadFinishedCallback onLoadFinished = delegate (UnityEngine.Object obj, LoadFinishedProcessor _customParams)
        {
            GameObject o = obj as GameObject;
            if (o != null)
            {
                GameObject holder = o.transform.parent.gameObject;
                o.layer = LayerMask.NameToLayer("GUILayer");

                Transform[] children = o.GetComponentsInChildren<Transform>();
                for (int i = 0; i < children.Length; i++)
                {
                    children[i].gameObject.layer = LayerMask.NameToLayer("GUILayer");
                }
                // Particle-only mode moves only particle objects under the holder to GUILayer and
                // can add UISfxClip to each. Otherwise every transform under the holder, inactive
                // ones included, goes to GUILayer.
                if (bOnlyParticle)
                {
                    ParticleSystem[] particles = holder.GetComponentsInChildren<ParticleSystem>();
                    foreach (ParticleSystem particle in particles)
                    {
                        particle.gameObject.layer = LayerMask.NameToLayer("GUILayer");
                        if (bClip)
                        {
                            particle.gameObject.AddComponent<UISfxClip>();
                        }
                    }
                }
                else
                {
                    Transform[] transforms = holder.GetComponentsInChildren<Transform>(true);
                    foreach (Transform trans in transforms)
                    {
                        trans.gameObject.layer = LayerMask.NameToLayer("GUILayer");
                    }
                }
				// After the layer change, render queue settings are refreshed on the holder and on
				// the SetRenderQueue found by searching from the holder up its parents.
				if (holder.GetComponent<SetRenderQueue>() != null)
				{
					holder.GetComponent<SetRenderQueue>().RefreahLayer();
					holder.GetComponent<SetRenderQueue>().RefreshRenderQueue();
				}
				if(holder.GetComponentInParent<SetRenderQueue>()!=null)
				{
					holder.GetComponentInParent<SetRenderQueue>().RefreahLayer();
					holder.GetComponentInParent<SetRenderQueue>().RefreshRenderQueue();
				}
            }
        };

        // The asset name is the bundle path's file name without extension.
        Instance.LoadGameObjectBundle(container,
                                   prefabPath,
                                    Path.GetFileNameWithoutExtension(prefabPath),
                                    onLoadFinished,
                                    null,
                                    true);
    }
    
    public void UnLoadObjectBundle(string prefabPath)
    {
		// Clears the AssetBundleRef, then forgets the path; unknown paths are ignored.
		AssetBundleRef assetBundleRef = null;
        if (m_ObjectBundle.TryGetValue(prefabPath, out assetBundleRef))
        {
            assetBundleRef.Clear();
            m_ObjectBundle.Remove(prefabPath);
        }
    }

    public void LoadGameObjectBundle(GameObject parentGO, string assetBundleName, string assetName, LoadFinishedProcessor.LoadFinishedCallback _callBack, LoadFinishedProcessor.LoadEventCallback _callBackFail, bool effectLayer = true)
	{
		// Packs the parent, callbacks and layer flag into a LoadFinishedGameObject and loads the
		// named asset from the bundle.
		LoadFinishedGameObject loadFinishedGameObject = new LoadFinishedGameObject();

        loadFinishedGameObject._holder = parentGO;
		loadFinishedGameObject._callBack = _callBack;
        loadFinishedGameObject._callBackFail = _callBackFail;
        loadFinishedGameObject.assetBundleName = assetBundleName;
		loadFinishedGameObject.assetName = assetName;
		loadFinishedGameObject.m_EffectLayer = effectLayer;
		
		LoadObjectBundle(assetBundleName, assetName, loadFinishedGameObject);
	}
	
    /// <summary>
    /// 从可写目录或者Apk等读取AssetBundle文件路径
    /// </summary>
    /// <param name="prefabPath"></param>
    /// <param name="isNotExists">如果为true代表文件不存在</param>
    /// <returns></returns>
    public static string GetAssetResourcePath(string prefabPath, out bool isNotExists)
    {
        // Lookup order: the persistent, writable copy first, then the raw build copy if the APK
        // file index lists it. Example: "Gui/gui" is tried under the persistent path with
        // ".assetbundle" added, then as the URL header plus the raw path.
        string bundleFile = StringBuilderManager.FormatString(ResourcePath.GetPersistentPath(), prefabPath, ".assetbundle");
        if (File.Exists(bundleFile))
        {
            isNotExists = false;
            return bundleFile;
        }

        bundleFile = StringBuilderManager.FormatString(ResourcePath.GetRawPath(), prefabPath, ".assetbundle");
        bool inApk = false;
        inApk = AndroidApKFiles.Instance.isHasFile(prefabPath + ".assetbundle");
        if (inApk)
        {
            bundleFile = ResourcePath.GetUrlHeader() + bundleFile;
        }

        if (inApk)
        {
            isNotExists = false;
            return bundleFile;
        }

        // When neither copy exists, isNotExists is true and callers must not use the returned raw
        // path.
        isNotExists = true;
        return bundleFile;
    }

    
	public Object GetGui(string fileName)
	{
		// The listed forms always come from BuiltIn/Game in Resources. Every other form tries the
		// loaded Gui/gui bundle, else the Resources GUI directory, and falls back to BuiltIn/Game
		// when that gives null.
		Object ret = null;
		// 如果是动态下载的文件，强制从BuiltIn文件夹下加载。
		if (	"ResUpdateForm" == fileName || 
				"SplashForm" == fileName ||
				"MessageBox" == fileName ||
				"WaitingBox" == fileName ||
				"CGForm" == fileName ||
				"CharacterVideoForm" == fileName||
				"LoadingForm" == fileName)
		{
			string path = "BuiltIn/Game/" + fileName;
			ret = Resources.Load(path, typeof(GameObject));
		}
		else
		{
			if(ResourceManager.Instance.IsHasAssetbundle("Gui/gui")) //Gui/gui为one level name
			{
                ret = ResourceManager.Instance.GetLoadedObjectBundle("Gui/gui", fileName);
			}
			else
			{
                string path = ResourcePath.GuiDir+ fileName;
                ret = Resources.Load(path, typeof(GameObject));

            }

			if (ret == null)
			{
				string path = "BuiltIn/Game/" + fileName;
				ret = Resources.Load(path, typeof(GameObject));
			}
		}
		return ret;
	}

	public GameObject GetAtlasPrefab(string fileName)
    {
		GameObject ret = null;
		// Atlas prefabs come only from the loaded Gui/uiatlas bundle; without it the result is
		// null.
		if(ResourceManager.Instance.IsHasAssetbundle("Gui/uiatlas")) //Gui/uiatlas为one level name
        {
			ret = ResourceManager.Instance.GetLoadedObjectBundle("Gui/uiatlas", Path.GetFileNameWithoutExtension(fileName)) as GameObject;
		}
		return ret;
	}
	
	public Object GetAltas(string fileName)
	{
		Object ret = null;
		// With the atlas bundle loaded, a missing prefab or one without UIAtlas gives null, and no
		// Resources fallback is tried. Without the bundle, fileName is passed to Resources
		// unchanged.
		if(ResourceManager.Instance.IsHasAssetbundle("Gui/uiatlas")) //Gui/uiatlas为one level name
		{
			GameObject atlas = ResourceManager.Instance.GetLoadedObjectBundle("Gui/uiatlas", Path.GetFileNameWithoutExtension(fileName)) as GameObject;
            if(atlas != null)
                ret = atlas.GetComponent<UIAtlas>();
		}
		else{
			ret = Resources.Load(fileName, typeof(UIAtlas));
		}
		return ret;
	}

    public void LoadUITexture(UITexture uiTexture, string assetName, LoadFinishedProcessor.LoadFinishedCallback _callBack)
	{
		// Any AssetBundleRefHolder already on the texture is destroyed before the new load;
		// Destroy takes effect at the end of the frame.
		AssetBundleRefHolder assetBundleRefHolder = uiTexture.GetComponent<AssetBundleRefHolder>();
		if(assetBundleRefHolder != null)
		{
			Destroy(assetBundleRefHolder);
		}
		LoadUITextureFinishedProcessor loadUITexutre = new LoadUITextureFinishedProcessor();
		loadUITexutre._holder = uiTexture;
        loadUITexutre._callBack = _callBack;
        loadUITexutre._callBackFail = LoadUITextureFailed;

        // Example: assetName "UI/bg_main.png" gives asset "bg_main" in bundle "Texture/bg_main".
        // The full path stays in _resPath for the Resources fallback.
        loadUITexutre.assetName = Path.GetFileNameWithoutExtension(assetName);
		loadUITexutre.assetBundleName = "Texture/" + loadUITexutre.assetName;
		loadUITexutre._resPath = assetName;
		
		LoadObjectBundle(loadUITexutre.assetBundleName, loadUITexutre.assetName, loadUITexutre);
	}
	
	void LoadUITextureFailed(LoadFinishedProcessor _params)
	{
		// Fallback after a failed bundle load: loads _resPath from Resources and calls the success
		// callback only if a Texture is found; otherwise nothing is reported. A load whose holder
		// is already destroyed is dropped.
		LoadUITextureFinishedProcessor loadUITexutre = _params as LoadUITextureFinishedProcessor;
		if(loadUITexutre._holder == null)
			return;
		Texture asset = Resources.Load(((LoadUITextureFinishedProcessor)_params)._resPath) as Texture;
        if (asset != null)
        {
            _params._callBack(asset, _params);
		}
	}

	void LoadLocalWebTexture(UITexture uiTexture, string assetName, LoadFinishedProcessor.LoadFinishedCallback _callBack)
	{
		// Works like LoadUITexture but uses the WebTexture bundle prefix. It runs after a web
		// texture has been downloaded as a bundle file.
		AssetBundleRefHolder assetBundleRefHolder = uiTexture.GetComponent<AssetBundleRefHolder>();
		if(assetBundleRefHolder != null)
		{
			Destroy(assetBundleRefHolder);
		}
		LoadUITextureFinishedProcessor loadUITexutre = new LoadUITextureFinishedProcessor();
        loadUITexutre._holder = uiTexture;
        loadUITexutre._callBack = _callBack;
        loadUITexutre._callBackFail = LoadUITextureFailed;

        loadUITexutre.assetName = Path.GetFileNameWithoutExtension(assetName);
		loadUITexutre.assetBundleName = "WebTexture/" + loadUITexutre.assetName;
		loadUITexutre._resPath = assetName;
		
		LoadObjectBundle(loadUITexutre.assetBundleName, loadUITexutre.assetName, loadUITexutre);
	}

	public void LoadWebTexture(UITexture uiTexture, string url, LoadFinishedProcessor.LoadFinishedCallback _callBack)
    {
        AssetBundleRefHolder assetBundleRefHolder = uiTexture.GetComponent<AssetBundleRefHolder>();
        if (assetBundleRefHolder != null)
        {
            Destroy(assetBundleRefHolder);
        }
        LoadUITextureFinishedProcessor loadUITexutre = new LoadUITextureFinishedProcessor();
		loadUITexutre._holder = uiTexture;
        loadUITexutre._callBack = _callBack;
        loadUITexutre._callBackFail = LoadUIWebTextureFailed;
		// Takes the text after the last '/'; with no '/', LastIndexOf gives -1 and pos becomes 0,
		// so the whole string is used. Example: "img/a.png" yields "a.png", asset "a" and bundle
		// "WebTexture/a".
		int pos = url.LastIndexOf('/') + 1;
		string fileName = url.Substring(pos, url.Length - pos);
		loadUITexutre.assetName = Path.GetFileNameWithoutExtension(fileName);
        loadUITexutre.assetBundleName = "WebTexture/" + loadUITexutre.assetName;
		loadUITexutre._resPath = url;
		
		LoadObjectBundle(loadUITexutre.assetBundleName, loadUITexutre.assetName, loadUITexutre);
    }

	void LoadUIWebTextureFailed(LoadFinishedProcessor _params)
	{
		LoadUITextureFinishedProcessor loadUITexutre = _params as LoadUITextureFinishedProcessor;
		if(loadUITexutre._holder == null)
			return;
		string url = ((LoadUITextureFinishedProcessor)_params)._resPath;
		// When no local bundle exists, the url is downloaded straight into the persistent path
		// where GetAssetResourcePath looks first, then loaded again as a local bundle. A failed
		// download calls the callback with null.
		UnityWebRequestHelper.Instance.DownloadFile(
			url, 
			ResourcePath.GetPersistentPath() + _params.assetBundleName + ".assetbundle",
			(bool success) =>{
				if(success == true)
					LoadLocalWebTexture(loadUITexutre._holder, _params.assetName, _params._callBack);
				else
					_params._callBack(null, _params);
			});
	}

    /// <summary>
    /// Pool of inactive shadow objects, capped at 20 by FreeShadowGo.
    /// </summary>
    List<GameObject> m_ShadowCaches = new List<GameObject>();

    public GameObject GetShadowGo()
    {
        GameObject ret = null;
        // Pops from the end. Entries destroyed elsewhere compare equal to null in Unity and are
        // thrown away until a live one is found.
        while (m_ShadowCaches.Count > 0)
        {
            ret = m_ShadowCaches[m_ShadowCaches.Count - 1];
            if (ret == null)
            {
                m_ShadowCaches.RemoveAt(m_ShadowCaches.Count - 1);
                continue;
            }
            else
            {
                m_ShadowCaches.RemoveAt(m_ShadowCaches.Count - 1);
                break;
            }
        }

        if (ret == null)
        {
            // An empty pool creates a new shadow at the origin from the built-in prefab.
            GameObject tmpObj = Resources.Load("BuiltIn/Player/Shadow") as GameObject;
            ret = GameObject.Instantiate(tmpObj, Vector3.zero, Quaternion.identity) as GameObject;
        }

        ret.SetActive(true);
        return ret;

    }

    public void FreeShadowGo(GameObject go)
    {
        // Once 20 shadows are pooled, returned objects are destroyed instead of kept.
        if (m_ShadowCaches.Count < 20)
        {
            go.SetActive(false);
            // Inactive pooled shadows are reparented under the app's cache root.
            go.transform.parent = AppGame.Instance._CacheRoot.transform;
            m_ShadowCaches.Add(go);
        }
        else
        {
            GameObject.Destroy(go);
        }
    }
}
#endregion
