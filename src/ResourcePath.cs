using UnityEngine;

/// <summary>
/// Where the game keeps its files.
/// </summary>
public static class ResourcePath
{
    /// <summary>The writable folder of this install (downloads, flags), ending in '/'.</summary>
    public static string GetPersistentPath()
    {
        return Application.persistentDataPath + "/";
    }
}
