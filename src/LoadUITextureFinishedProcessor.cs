using UnityEngine;

/// <summary>
/// Shows the loaded texture on _holder, which then holds the bundle, and calls back with it.
/// _resPath is where to look when the bundle fails (a Resources path or a URL).
/// </summary>
public class LoadUITextureFinishedProcessor : LoadFinishedProcessor
{
    public UITexture _holder;
    public string _resPath;

    public override void OnLoadAssetFinished(AssetBundleRef assetBundleRef, Object asset)
    {
        if (_holder == null)
        {
            return;
        }
        Texture texture = asset as Texture;
        if (texture == null)
        {
            OnLoadAssetFailed();
            return;
        }
        _holder.mainTexture = texture;
        _holder.gameObject.AddComponent<AssetBundleRefHolder>().Hold(assetBundleRef);
        base.OnLoadAssetFinished(assetBundleRef, texture);
    }
}
