using System.Collections.Generic;

/// <summary>
/// A map: its id, its type (2 a copy, 9 the border skirmish...), the scene it shows and its sub type.
/// </summary>
public class MapInfo
{
    public static Dictionary<uint, MapInfo> mTemplateList = new Dictionary<uint, MapInfo>();

    public uint id;
    public byte maptype;
    public uint sceneId;
    public uint subType;
    /// <summary>The lowest hero level that may enter.</summary>
    public uint min_level;
    /// <summary>Whether the map holds the plague game (red and blue medicine men), whose values change the player icons.</summary>
    public bool IsMedicineMap;
}
