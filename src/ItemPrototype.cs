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
