using UnityEngine;

/// <summary>
/// Hands a loaded automat script to its callback while the automat's object (_holder) lives.
/// </summary>
public class LoadAutoMatFinishedProcessor : LoadFinishedProcessor
{
    public GameObject _holder;

    public override void OnLoadAssetFinished(AssetBundleRef assetBundleRef, Object asset)
    {
        if (_holder != null)
        {
            base.OnLoadAssetFinished(assetBundleRef, asset);
        }
    }
}
