using UnityEngine;

/// <summary>
/// Makes a copy of the loaded prefab under _holder, which then holds the bundle, and calls back
/// with the copy. Nothing happens when the holder has gone while loading.
/// </summary>
public class LoadFinishedGameObject : LoadFinishedProcessor
{
    public GameObject _holder;
    /// <summary>The copy takes the holder's layer (an effect shows where it is put).</summary>
    public bool m_EffectLayer;

    public override void OnLoadAssetFinished(AssetBundleRef assetBundleRef, Object asset)
    {
        if (_holder == null)
        {
            return;
        }
        GameObject prefab = asset as GameObject;
        if (prefab == null)
        {
            OnLoadAssetFailed();
            return;
        }
        GameObject go = Object.Instantiate(prefab, _holder.transform);
        if (m_EffectLayer)
        {
            NGUITools.SetLayer(go, _holder.layer);
        }
        _holder.AddComponent<AssetBundleRefHolder>().Hold(assetBundleRef);
        base.OnLoadAssetFinished(assetBundleRef, go);
    }

    public override void OnLoadAssetFailed()
    {
        if (_holder != null)
        {
            base.OnLoadAssetFailed();
        }
    }
}
