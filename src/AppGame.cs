using UnityEngine;

/// <summary>
/// The running game: AppStart creates it and later parts hang off it.
/// </summary>
public class AppGame : MonoBehaviour
{
    public static AppGame Instance;

    void Awake()
    {
        Instance = this;
    }
}
