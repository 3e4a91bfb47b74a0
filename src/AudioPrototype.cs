using System.Collections.Generic;

/// <summary>
/// The sounds of an object, by MAKE_UInt64(category, id) (category 14: an NPC by its template id).
/// </summary>
public class AudioPrototype
{
    public static Dictionary<ulong, AudioPrototype> mTemplateList = new Dictionary<ulong, AudioPrototype>();

    public uint category;
    public uint id;

    public static ulong MAKE_UInt64(uint high, uint low)
    {
        return ((ulong)high << 32) | low;
    }
}
