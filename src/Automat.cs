/*
 * Loads a compiled automaton script by ID and caches the parsed data per ID in a static dictionary
 * that every instance shares. Load looks up the script's file name in ClientScriptsDef's template
 * list and asks ResourceManager for it from a bundle. The result comes back through Real_Load, or
 * through BundleLoadFail, which retries with Resources.Load and then calls Real_Load. All three
 * entry points check the cache first. On a hit they adopt the shared data, set the next state to
 * its entry state and mark loading finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Timers;


public class Automat
{
    /// <summary>
    /// Full Bin path of the script file, kept so BundleLoadFail can derive its Resources path from
    /// it.
    /// </summary>
    private string _fileName;
    private AutomatComponent _automatComponent;

    /// <summary>
    /// ID of the script being loaded. Load sets it, and both callbacks read it to key the cache.
    /// </summary>
    private uint m_nScriptID;
    /// <summary>
    /// Becomes true only once data is in m_pData. It stays false when the template is missing or
    /// both load attempts fail.
    /// </summary>
    private bool m_bFinishedLoad;
    public AutomatState m_pNextState;
    public AutomatState m_pState;
    public AutomatData m_pData;

    /// <summary>
    /// Shared by all instances, so a cache hit makes this instance's m_pData the very object other
    /// instances use.
    /// </summary>
    public static Dictionary<uint, AutomatData> m_FileAutomatData = new Dictionary<uint, AutomatData>();

    public Automat(AutomatComponent automatComponent)
    {
        m_bFinishedLoad = false;
        m_nScriptID = 0;
        // Replaced by the cached object on a hit. Otherwise Real_Load fills this object, and it
        // becomes the cached one.
        m_pData = new AutomatData();
        _automatComponent = automatComponent;
    }

    public void ResetAllTimers()
    {
       
    }

    public void Awake()
    {
    }

    public void UpdateOnce()
    {
    }


    public void Load(uint fileid)
    {
        m_nScriptID = fileid;
        if (!m_FileAutomatData.ContainsKey(fileid))
        {
            ClientScriptsDef template;
            if (ClientScriptsDef.mTemplateList.TryGetValue(m_nScriptID, out template))
            {
                // For a template file name of foo.bytes, _fileName ends in Bin/foo.bytes and the
                // bundle asset name below is foo.
                _fileName = ResourcePath.GraphmlDir + "Bin/" + template.m_strScriptFileName;
                string bundlePath = ResourcePath.GraphmlDir + "graphml";
                LoadAutoMatFinishedProcessor processor = new LoadAutoMatFinishedProcessor();
                processor._callBack = new LoadFinishedProcessor.LoadFinishedCallback(Real_Load);
                processor._callBackFail = new LoadFinishedProcessor.LoadEventCallback(BundleLoadFail);
                processor._holder = _automatComponent.gameObject;
                processor.assetName = System.IO.Path.GetFileNameWithoutExtension(_fileName);
                ResourceManager.Instance.LoadObjectBundle(bundlePath, processor.assetName, processor);
            }
            else
            {
                Debug.Log("Loading Script(ID " + m_nScriptID + ") failed");
            }
        }
        else
        {
            // A hit clears m_pState, so only m_pNextState is set after loading.
            m_pData = m_FileAutomatData[m_nScriptID];
            m_pNextState = m_pData.GetEntryState();
            m_pState = null;
            m_bFinishedLoad = true;
        }
    }

    /// <summary>
    /// Fallback to Resources.Load with the same path less its extension. The cache is checked again because another
    /// instance may have loaded this ID in the meantime.
    /// </summary>
    private void BundleLoadFail(LoadFinishedProcessor _customParams)
    {
        if (!m_FileAutomatData.ContainsKey(m_nScriptID))
        {
            UnityEngine.Object textObject = null;
            string filePath = Path.ChangeExtension(_fileName, null);
            textObject = Resources.Load(filePath);
            if (textObject != null)
            {
                // Passes null for the processor, which Real_Load never reads.
                Real_Load(textObject, null);
            }
            else
            {
                Debug.Log("Load graphml " + _fileName + " failure");
            }
        }
        else
        {
            m_pData = m_FileAutomatData[m_nScriptID];
            m_pNextState = m_pData.GetEntryState();
            m_pState = null;
            m_bFinishedLoad = true;
        }
    }

    private void Real_Load(UnityEngine.Object textObject, LoadFinishedProcessor _customParams)
    {
        // Checked again because the cache may have been filled between Load and this callback, and
        // because Dictionary.Add throws on a duplicate key.
        if (!m_FileAutomatData.ContainsKey(m_nScriptID))
        {
            TextAsset text = textObject as TextAsset;
            if (text)
            {
                // The bytes are parsed before anything is cached, so a parse that throws leaves no
                // entry for this ID.
                m_pData.Load(new MemoryStream(text.bytes), m_nScriptID);
                m_FileAutomatData.Add(m_nScriptID, m_pData);
                m_bFinishedLoad = true;
                m_pNextState = m_pData.GetEntryState();
                // The asset is unloaded once its bytes have been parsed into m_pData.
                Resources.UnloadAsset(text);
            }
            else
            {
                Debug.Log("Real_Load fail:" + m_nScriptID);
            }
        }
        else
        {
            m_pData = m_FileAutomatData[m_nScriptID];
            m_pNextState = m_pData.GetEntryState();
            m_pState = null;
            m_bFinishedLoad = true;
        }
    }
}
