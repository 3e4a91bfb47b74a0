using UnityEngine;

/// <summary>
/// The role form while it is open (mInstance).
/// </summary>
public class RoleSelectorForm : MonoBehaviour
{
    public static RoleSelectorForm mInstance;

    void Awake()
    {
        mInstance = this;
    }

    void OnDestroy()
    {
        mInstance = null;
    }
}
