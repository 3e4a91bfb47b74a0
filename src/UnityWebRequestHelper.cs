/*
 * Wraps UnityWebRequest calls in coroutines on one MonoBehaviour and reports each result through a
 * callback. File downloads, textures and asset bundles are shared by URL: the first request for a
 * URL stores its callback in a per-URL list and starts a coroutine, and later requests for that
 * URL only join the list. When that coroutine ends it calls each stored callback once and removes
 * the URL entry, so the next request downloads again. Get, audio, POST and PUT calls start a new
 * coroutine for each call. Instance is only set in Awake, so callers must wait until the component
 * has awoken.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;


public class UnityWebRequestHelper : MonoBehaviour
{
    /// <summary>
    /// Holds the component that ran Awake last; it stays null until one has.
    /// </summary>
    private static UnityWebRequestHelper _Instance;
    public static UnityWebRequestHelper Instance
    {
        get
        {
            return _Instance;
        }
    }

    void Awake()
    {
        _Instance = this;
    }

    /// <summary>
    /// A URL key exists only while a download for that URL is running; its list holds every
    /// callback to notify when it ends.
    /// </summary>
    private Dictionary<string, List<Action<bool>>> m_FileActionList = new Dictionary<string, List<Action<bool>>>();
    private Dictionary<string, List<Action<Texture2D>>> m_TextureActionList = new Dictionary<string, List<Action<Texture2D>>>();
    private Dictionary<string, List<Action<DownloadHandler>>> m_AssetBundleActionList = new Dictionary<string, List<Action<DownloadHandler>>>();


    public void Get(string url, Action<UnityWebRequest> actionResult)
    {
        StartCoroutine(_Get(url, actionResult));
    }

    /// <summary>
    /// An empty or null URL is ignored and the callback is never called. If the URL is already
    /// downloading, only the callback is kept, so this call's target path is ignored and the file
    /// lands at the first caller's path. A delegate already in the list is not added twice.
    /// </summary>
    public void DownloadFile(string url, string downloadFilePathAndName, Action<bool> actionResult)
    {
        if (string.IsNullOrEmpty(url))
            return;

        bool hasSimilarDownloadTask = true;

        List<Action<bool>> actionList = null;
        if (m_FileActionList.TryGetValue(url, out actionList) == false)
        {
            hasSimilarDownloadTask = false;
            m_FileActionList.Add(url, new List<Action<bool>>() { actionResult });
        }
        else
        {
            if (actionList.Contains(actionResult) == false)
                actionList.Add(actionResult);
        }

        if (!hasSimilarDownloadTask)
            StartCoroutine(_DownloadFile(url, downloadFilePathAndName));
    }

    IEnumerator _DownloadFile(string url, string downloadFilePathAndName)
    {
        // 需要先下载到临时文件中
        string fileDic = System.IO.Path.GetDirectoryName(downloadFilePathAndName);
        // The temp name is the URL's hash code in the target's directory, for example "-1234567".
        // A failed download leaves this file behind, and the next download of the same URL deletes
        // it first.
        string tempFilePath = System.IO.Path.Combine(fileDic, url.GetHashCode().ToString());

        if (System.IO.File.Exists(tempFilePath))
            System.IO.File.Delete(tempFilePath);

        // The old target is removed up front because File.Move throws if the destination already
        // exists.
        if (System.IO.File.Exists(downloadFilePathAndName))
            System.IO.File.Delete(downloadFilePathAndName);

        Debug.Log("[UnityWebRequestHelper._DownloadFile] bengin " + url );

        UnityWebRequest uwr = new UnityWebRequest(url, "GET");
        uwr.downloadHandler = new DownloadHandlerFile(tempFilePath);

        //Send request
        yield return uwr.SendWebRequest();

        bool _success = true;

        // Unlike the texture and PUT paths, a non-empty error string also counts as failure here.
        if (uwr.isNetworkError || uwr.isHttpError || !string.IsNullOrEmpty(uwr.error))
        {
            _success = false;

            Debug.Log("[UnityWebRequestHelper._DownloadFile] failed : " + url);
            Debug.Log("www.error : " + uwr.error);
        }
        else
        {
            Debug.Log("[UnityWebRequestHelper._DownloadFile] success : " + url);
        }

        // The request is disposed before the move, so its download handler is finished with the
        // temp file.
        uwr.Dispose();

        // 移动文件
        if (_success && System.IO.File.Exists(tempFilePath))
        {
            System.IO.File.Move(tempFilePath, downloadFilePathAndName);
        }

        // Collect results
        List<Action<bool>> actionList = null;
        // Callbacks get the result first, and the URL entry is removed only after all of them have
        // run.
        if (m_FileActionList.TryGetValue(url, out actionList))
        {
            foreach (var action in actionList)
            {
                if (action != null)
                {
                    action.Invoke(_success);
                }
            }
            m_FileActionList.Remove(url);
        }
    }

    /// <summary>
    /// Same URL sharing as DownloadFile, but each callback receives the texture, or null on
    /// failure.
    /// </summary>
    public void GetTexture(string url, Action<Texture2D> actionResult)
    {
        if (string.IsNullOrEmpty(url))
            return;

        bool hasSimilarDownloadTask = true;

        List<Action<Texture2D>> actionList = null;
        if (m_TextureActionList.TryGetValue(url, out actionList) == false)
        {
            hasSimilarDownloadTask = false;
            m_TextureActionList.Add(url, new List<Action<Texture2D>>() { actionResult });
        }
        else
        {
            if (actionList.Contains(actionResult) == false)
                actionList.Add(actionResult);
        }

        if (!hasSimilarDownloadTask)
            StartCoroutine(_GetTexture(url));
    }

    private IEnumerator _GetTexture(string url)
    {
        UnityWebRequest uwr = new UnityWebRequest(url);
        // The true argument asks for a readable texture, so its pixels can be read on the CPU.
        DownloadHandlerTexture downloadTexture = new DownloadHandlerTexture(true);

        uwr.downloadHandler = downloadTexture;
        yield return uwr.SendWebRequest();

        Texture2D tex = null;
        // On a network or HTTP error tex stays null, and the callbacks still run with null.
        if (!uwr.isNetworkError && !uwr.isHttpError)
        {
            tex = downloadTexture.texture;
        }

        // callback
        List<Action<Texture2D>> actionList = null;
        if (m_TextureActionList.TryGetValue(url, out actionList))
        {
            foreach (var action in actionList)
            {
                action.Invoke(tex);
            }

            m_TextureActionList.Remove(url);
        }

        // The request is disposed only after the callbacks have run.
        uwr.Dispose();
    }

    /// <summary>
    /// Same URL sharing as DownloadFile. Callbacks receive the download handler itself, and they
    /// read the bundle from it.
    /// </summary>
    public void GetAssetBundle(string url, Action<DownloadHandler> actionResult)
    {
        if (string.IsNullOrEmpty(url))
            return;

        bool hasSimilarDownloadTask = true;

        List<Action<DownloadHandler>> actionList = null;
        if (m_AssetBundleActionList.TryGetValue(url, out actionList) == false)
        {
            hasSimilarDownloadTask = false;
            m_AssetBundleActionList.Add(url, new List<Action<DownloadHandler>>() { actionResult });
        }
        else
        {
            if (actionList.Contains(actionResult) == false)
                actionList.Add(actionResult);
        }

        if (!hasSimilarDownloadTask)
            StartCoroutine(_GetAssetBundle(url));
    }

    private IEnumerator _GetAssetBundle(string url)
    {
        Debug.Log("[UnityWebRequestHelper._GetAssetBundle] bengin load : " + url);

        UnityWebRequest www = new UnityWebRequest(url);
        // A CRC of 0 tells Unity not to check the bundle's CRC.
        DownloadHandlerAssetBundle handler = new DownloadHandlerAssetBundle(www.url, 0);
        www.downloadHandler = handler;

        yield return www.SendWebRequest();

        AssetBundle bundle = null;
        if (!www.isNetworkError && !www.isHttpError && string.IsNullOrEmpty(www.error))
        {
            bundle = handler.assetBundle;
        }

        // The failure details are logged only; the callbacks still run.
        if (bundle == null)
        {
            Debug.Log("[UnityWebRequestHelper._GetAssetBundle] load failed : " + url);
            Debug.Log("www.isNetworkError : " + www.isNetworkError);
            Debug.Log("www.isHttpError : " + www.isHttpError);
            Debug.Log("www.error : " + www.error);
        }

        // collect callback result
        List<Action<DownloadHandler>> actionList = null;
        if (m_AssetBundleActionList.TryGetValue(url, out actionList))
        {
            foreach (var action in actionList)
            {
                // The handler is passed even on failure, when its bundle is null. The request is
                // disposed after this loop, so callers should take the bundle inside the callback.
                action.Invoke(handler);
            }

            m_AssetBundleActionList.Remove(url);
        }

        www.Dispose();
    }


    /// <summary>
    /// No URL sharing here, so each call downloads again.
    /// </summary>
    public void GetAudioClip(string url, Action<AudioClip> actionResult, AudioType audioType = AudioType.WAV)
    {
        StartCoroutine(_GetAudioClip(url, actionResult, audioType));
    }

    public void Post(string serverURL, List<IMultipartFormSection> lstformData, Action<UnityWebRequest> actionResult)
    {
        StartCoroutine(_Post(serverURL, lstformData, actionResult));
    }

    public void UploadByPut(string url, byte[] contentBytes, Action<bool> actionResult)
    {
        // string.Empty is passed as the content type, so the default "application/octet-stream" of
        // _UploadByPut is not used.
        StartCoroutine(_UploadByPut(url, contentBytes, actionResult, string.Empty));
    }



    IEnumerator _Get(string url, Action<UnityWebRequest> actionResult)
    {
        // The using block disposes the request right after the callback returns. The callback runs
        // whether or not the request failed, so it must check the errors itself and must not keep
        // the request.
        using (UnityWebRequest uwr = UnityWebRequest.Get(url))
        {
            //Send request
            yield return uwr.SendWebRequest();

            if (actionResult != null)
                actionResult(uwr);
        }
    }

    IEnumerator _GetAudioClip(string url, Action<AudioClip> actionResult, AudioType audioType = AudioType.WAV)
    {
        using (UnityWebRequest uwr = UnityWebRequestMultimedia.GetAudioClip(url, audioType))
        {
            yield return uwr.SendWebRequest();

            // On failure, or with a null callback, nothing is called back.
            if (!uwr.isNetworkError && !uwr.isHttpError && actionResult != null)
                actionResult(DownloadHandlerAudioClip.GetContent(uwr));
        }
    }

    IEnumerator _Post(string serverURL, List<IMultipartFormSection> lstformData, Action<UnityWebRequest> actionResult)
    {
        // This request is handed to the callback and is not disposed here.
        UnityWebRequest uwr = UnityWebRequest.Post(serverURL, lstformData);

        //Send request
        yield return uwr.SendWebRequest();

        if (actionResult != null)
            actionResult(uwr);
    }

    IEnumerator _UploadByPut(string url, byte[] contentBytes, Action<bool> actionResult, string contentType = "application/octet-stream")
    {
        UnityWebRequest uwr = new UnityWebRequest(url, "PUT");
        UploadHandler uploader = new UploadHandlerRaw(contentBytes);
        uploader.contentType = contentType;
        uwr.uploadHandler = uploader;

        //execute
        yield return uwr.SendWebRequest();

        bool res = true;

        // Only network and HTTP errors count as failure, and the error string is not checked. The
        // callback gets true or false, then the request is disposed.
        if (uwr.isNetworkError || uwr.isHttpError)
        {
            res = false;
        }

        if (actionResult != null)
            actionResult(res);
        uwr.Dispose();
    }
}
