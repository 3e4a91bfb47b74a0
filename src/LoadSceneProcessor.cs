using UnityEngine;

/// <summary>
/// Hands a loaded scene bundle (null when it could not be loaded) to its callback.
/// </summary>
public class LoadSceneProcessor
{
    public delegate void LoadSceneCallback(AssetBundle assetBundle);

    public LoadSceneCallback _callBack;

    public void OnLoadAssetFinished(AssetBundle assetBundle)
    {
        if (_callBack != null)
        {
            _callBack(assetBundle);
        }
    }
}
