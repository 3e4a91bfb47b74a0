using System.Collections.Generic;

/// <summary>
/// The client's scripts by id: the script file (in Graphml/Bin) that an automat loads.
/// </summary>
public class ClientScriptsDef
{
    public static Dictionary<uint, ClientScriptsDef> mTemplateList = new Dictionary<uint, ClientScriptsDef>();

    public uint id;
    public string m_strScriptFileName;
}
