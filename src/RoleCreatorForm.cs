using UnityEngine;

/// <summary>
/// The role form while it is open (mInstance).
/// </summary>
public class RoleCreatorForm : MonoBehaviour
{
    public static RoleCreatorForm mInstance;

    void Awake()
    {
        mInstance = this;
    }

    void OnDestroy()
    {
        mInstance = null;
    }
}
