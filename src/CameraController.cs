using UnityEngine;

/// <summary>
/// The scene camera: the camera the scene is seen through, shaken by animation events.
/// </summary>
public class CameraController : MonoBehaviour
{
    public static CameraController Instance;

    public Camera MyCamera;

    /// <summary>The shakes running now (bOpened while they run).</summary>
    public SShakeScreen m_ShakeScreen;
    public SShakeFightScreen m_ShakeFightScreen;

    void Awake()
    {
        Instance = this;
        if (MyCamera == null)
        {
            MyCamera = GetComponent<Camera>();
        }
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void OpenSfxShakeScreen(SShakeScreen screenparam)
    {
        m_ShakeScreen = screenparam;
    }

    public void OpenSfxShakeFightScreen(SShakeFightScreen screenparam)
    {
        m_ShakeFightScreen = screenparam;
    }
}
