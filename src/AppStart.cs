using UnityEngine;

/// <summary>
/// The object Unity starts: holds the start settings and creates the game's parts.
/// </summary>
public class AppStart : MonoBehaviour
{
    public static AppStart Instance;

    /// <summary>Login server address when no external server is used.</summary>
    public string Server_IP = "127.0.0.1";
    public bool useExternalServer = false;
    public string External_Server_IP = string.Empty;
    public uint accountType = 0;

    void Awake()
    {
        Instance = this;
        gameObject.AddComponent<AppGame>();
        Debug.Log("AppStart: awake, server " + Server_IP);
    }

    void Start()
    {
        Debug.Log("AppStart: started");
    }
}
