using System.Collections.Generic;
using ZalleVik;

/// <summary>
/// A row of the wing table: a wing (its id is its item id), the class that wears it, its level and
/// the attributes it gives; a list item of the wing preview.
/// </summary>
public class Wing_base : UIItemData
{
    public static Dictionary<uint, Wing_base> mTemplateList = new Dictionary<uint, Wing_base>();

    public uint wingid;
    public uint wingnameid;
    public uint iconid;
    /// <summary>The wing's model.</summary>
    public uint modleid;
    /// <summary>The first entry is the id of the model's placing in the UI.</summary>
    public int[] position;
    /// <summary>The class (PlayerClass) that wears it.</summary>
    public int wingclasslimit;
    public uint winglevel;
    /// <summary>Attribute types and their values, pair by pair; type 0 is an unused pair.</summary>
    public uint[] attributetypes;
    public uint[] attributevalues;
}
