using UnityEngine;

/// <summary>
/// The main screen: the parts of it that other forms reach through Instance.
/// </summary>
public class MainView : MonoBehaviour
{
    public static MainView Instance;

    /// <summary>The hint bar of shortcuts.</summary>
    public ShortcutHint m_ShortcutHint;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
