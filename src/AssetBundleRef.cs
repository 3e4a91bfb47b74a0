using UnityEngine;

/// <summary>
/// A loaded bundle and how many users hold it. When the last user lets go it joins
/// ResourceManager's waiting list with the time, and is unloaded once unused long enough. A Ref of
/// -1 keeps the bundle for good.
/// </summary>
public class AssetBundleRef
{
    public AssetBundle assetBundle;
    public string assetBundleFileName;
    /// <summary>Time.realtimeSinceStartup when the last user let go.</summary>
    public float unUseTime;
    public int Ref;

    public void AddRef()
    {
        if (Ref < 0)
        {
            return;
        }
        if (Ref == 0)
        {
            ResourceManager.Instance.RemoveWaitDisposeAssetBundle(this);
        }
        ++Ref;
    }

    /// <summary>Lets go of the bundle; the last release of a bundle still loaded starts its wait.</summary>
    public void DelRef()
    {
        if (Ref <= 0)
        {
            return;
        }
        --Ref;
        if (Ref == 0 && assetBundle != null)
        {
            unUseTime = Time.realtimeSinceStartup;
            ResourceManager.Instance.AddWaitDisposeAssetBundle(this);
        }
    }

    /// <summary>The named asset of the bundle; null when it has none or has been cleared.</summary>
    public Object GetAssetBundleObject(string fileName)
    {
        return assetBundle != null ? assetBundle.LoadAsset(fileName) : null;
    }

    /// <summary>Unloads the bundle; the objects made from its assets stay.</summary>
    public void Clear()
    {
        if (assetBundle != null)
        {
            assetBundle.Unload(false);
        }
        assetBundle = null;
    }
}
