using System.IO;
using UnityEngine;

/// <summary>
/// Where the game keeps its files, and the folders of its bundles.
/// </summary>
public static class ResourcePath
{
    /// <summary>Bundles of scenes, of views, and of the automat scripts.</summary>
    public const string SceneDir = "Scene/";
    public const string GuiDir = "UI/";
    public const string GraphmlDir = "Graphml/";

    /// <summary>The writable folder of this install (downloads, flags), ending in '/'.</summary>
    public static string GetPersistentPath()
    {
        return Application.persistentDataPath + "/";
    }

    /// <summary>The files packed with the game (its streaming assets), ending in '/'.</summary>
    public static string GetRawPath()
    {
        return Application.streamingAssetsPath + "/";
    }

    /// <summary>What makes the raw path a URL: "file://" before a local path, nothing before one that is already a URL.</summary>
    public static string GetUrlHeader()
    {
        return Path.IsPathRooted(GetRawPath()) ? "file://" : string.Empty;
    }

    /// <summary>The bundle folder of a resource, from the resource table; empty for an unknown id.</summary>
    public static string GetBundleDirById(uint resId)
    {
        ResourceNodeInfo info;
        return ResourceNodeInfo.mTemplateList.TryGetValue(resId, out info) ? info.dir : string.Empty;
    }
}
