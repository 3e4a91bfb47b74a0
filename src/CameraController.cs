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
    /// <summary>How far the shakes have moved the camera from where it would be.</summary>
    private Vector3 m_ShakeOffset;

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

    /// <summary>Each frame the running shakes move the camera; it is back where it was when they end.</summary>
    void LateUpdate()
    {
        transform.position -= m_ShakeOffset;
        m_ShakeOffset = ShakeScreenOffset() + ShakeFightScreenOffset();
        transform.position += m_ShakeOffset;
    }

    /// <summary>
    /// count swings in time seconds, each out by swing along vecDirection and back, every other
    /// one to the other side; curIndex is the swing running at curTime.
    /// </summary>
    private Vector3 ShakeScreenOffset()
    {
        ref SShakeScreen shake = ref m_ShakeScreen;
        if (!shake.bOpened)
        {
            return Vector3.zero;
        }
        shake.curTime += Time.deltaTime;
        float swings = shake.count * shake.curTime / shake.time;
        shake.curIndex = (int)swings;
        shake.bOpened = shake.curIndex < shake.count;
        return shake.bOpened ? shake.vecDirection * (shake.swing * Mathf.Sin(Mathf.PI * swings)) : Vector3.zero;
    }

    /// <summary>
    /// nPreFrame frames out by nPreSwing along vecDirection (state 0), then one frame out by
    /// nShakeSwing, from where it comes back over nPostTime milliseconds (state 1).
    /// </summary>
    private Vector3 ShakeFightScreenOffset()
    {
        ref SShakeFightScreen shake = ref m_ShakeFightScreen;
        if (!shake.bOpened)
        {
            return Vector3.zero;
        }
        if (shake.nShakeState == 0 && shake.nPreCurFrame < shake.nPreFrame)
        {
            shake.nPreCurFrame += 1f;
            return shake.vecDirection * shake.nPreSwing;
        }
        if (shake.nShakeState == 0)
        {
            shake.nShakeState = 1;
            return shake.vecDirection * shake.nShakeSwing;
        }
        shake.nPostCurTime += (int)(Time.deltaTime * 1000f);
        shake.bOpened = shake.nPostCurTime < shake.nPostTime;
        return shake.bOpened ? shake.vecDirection * (shake.nShakeSwing * (1f - (float)shake.nPostCurTime / shake.nPostTime)) : Vector3.zero;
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
