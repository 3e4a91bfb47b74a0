using System.Collections.Generic;

/// <summary>
/// A row of the item table.
/// </summary>
public class ItemPrototype
{
    public static Dictionary<uint, ItemPrototype> mTemplateList = new Dictionary<uint, ItemPrototype>();

    public uint id;
    public uint _nameId;
    public uint quality;
    public uint iconId;
    /// <summary>Its kind, an ItemType_Client value.</summary>
    public uint type;
    /// <summary>The class (PlayerClass) that may use it; 0 when any class may.</summary>
    public uint heroTypeLimit;
    /// <summary>Its worth; a nonzero value marks it valuable.</summary>
    public uint baseValue;
    /// <summary>Its stars and its phase (0: none).</summary>
    public uint star;
    public uint phase;

    /// <summary>The item's id.</summary>
    public uint itemId
    {
        get { return id; }
    }

    /// <summary>The language id of the item's name.</summary>
    public uint nameId
    {
        get { return _nameId; }
    }

    public static ItemPrototype GetEntry(uint id)
    {
        ItemPrototype proto;
        return mTemplateList.TryGetValue(id, out proto) ? proto : null;
    }
}
