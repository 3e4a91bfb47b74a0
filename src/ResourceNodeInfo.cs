using System.Collections.Generic;

/// <summary>
/// A row of the resource table: a model or scene by id, the bundle folder it sits in, its name
/// (the bundle's and its asset's) and the effect that always plays on it (empty for none).
/// </summary>
public class ResourceNodeInfo
{
    public static Dictionary<uint, ResourceNodeInfo> mTemplateList = new Dictionary<uint, ResourceNodeInfo>();

    public uint id;
    public string dir;
    public string path;
    public string defaultSfx;
}
