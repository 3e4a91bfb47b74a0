using System.Collections.Generic;

/// <summary>
/// A row of the attribute power table, by attribute type: the combat power a point of the
/// attribute is worth to each class, in hundredths (ratios[0] for class 1).
/// </summary>
public class AttribFighting
{
    public static Dictionary<uint, AttribFighting> mTemplateList = new Dictionary<uint, AttribFighting>();

    public uint id;
    public uint[] ratios;
}
