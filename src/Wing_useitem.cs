using System.Collections.Generic;

/// <summary>
/// A row of the wing material table: an item the wings may take up to maxcount times, itemnumber
/// pieces a use, each use adding the attributes.
/// </summary>
public class Wing_useitem
{
    public static Dictionary<uint, Wing_useitem> mTemplateList = new Dictionary<uint, Wing_useitem>();

    public uint id;
    public uint itemid;
    public uint itemnumber;
    public uint maxcount;
    public uint[] attributetypes;
    public uint[] attributevalues;
}
