using UnityEngine;

/// <summary>
/// The main screen of the game (the menu buttons, the HUD).
/// </summary>
public class MainView : MonoBehaviour
{
    public static MainView Instance;

    void Awake()
    {
        Instance = this;
    }
}
