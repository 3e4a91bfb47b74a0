using UnityEngine;

/// <summary>
/// Holds a bundle for as long as the object it is on lives (one holder a load).
/// </summary>
public class AssetBundleRefHolder : MonoBehaviour
{
    private AssetBundleRef m_AssetBundleRef;

    public void Hold(AssetBundleRef assetBundleRef)
    {
        UnLoadAssetBundle();
        m_AssetBundleRef = assetBundleRef;
        m_AssetBundleRef.AddRef();
    }

    /// <summary>Lets go of the bundle now: it unloads once unused long enough.</summary>
    public void UnLoadAssetBundle()
    {
        if (m_AssetBundleRef != null)
        {
            m_AssetBundleRef.DelRef();
            m_AssetBundleRef = null;
        }
    }

    private void OnDestroy()
    {
        UnLoadAssetBundle();
    }
}
