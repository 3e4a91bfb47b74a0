using UnityEngine;

/// <summary>
/// What a bundle load does when it ends: calls _callBack with the asset, or _callBackFail.
/// Subclasses put the asset where it goes first.
/// </summary>
public class LoadFinishedProcessor
{
    public delegate void LoadFinishedCallback(Object obj, LoadFinishedProcessor _customParams);
    public delegate void LoadEventCallback(LoadFinishedProcessor _customParams);

    public string assetBundleName;
    public string assetName;
    /// <summary>Set once the load has ended, either way.</summary>
    public bool IsFinished;
    public LoadFinishedCallback _callBack;
    public LoadEventCallback _callBackFail;

    public virtual void OnLoadAssetFinished(AssetBundleRef assetBundleRef, Object asset)
    {
        if (_callBack != null)
        {
            _callBack(asset, this);
        }
    }

    public virtual void OnLoadAssetFailed()
    {
        if (_callBackFail != null)
        {
            _callBackFail(this);
        }
    }
}
