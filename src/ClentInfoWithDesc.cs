using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ClentInfoWithDesc : OperationClassBase.ClientInfoBase
{
    public List<string> allPlayDesc;

    [NonSerialized]
    Dictionary<uint, string> dicPlayDesc = new Dictionary<uint, string>();

    /// <summary>
    /// The base runs first so that GetStringLangById works here. Each entry holds a server id, a
    /// text id, then optional format arguments applied to the text. Empty entries are skipped, and
    /// a duplicate server id keeps the last entry.
    /// </summary>
    override public void OnAfterDeserialize()
    {
        base.OnAfterDeserialize();
        
        dicPlayDesc.Clear();
        foreach (var item in allPlayDesc)
        {
            if (string.IsNullOrEmpty(item))
                continue;
            TextUnpacker _u = new TextUnpacker(item);
            UInt32 nServerId = _u.UnpackUInt32();
            UInt32 nId = _u.UnpackUInt32();
            String buff = GetStringLangById(nId);
            if (!_u.IsEmpty())
            {
                buff = FormatArgs.TextUnpacker_Format(buff, _u);
            }
            dicPlayDesc[nServerId] = buff;
        }
        allPlayDesc.Clear();
    }

    /// <summary>
    /// Returns an empty string for an unknown index.
    /// </summary>
    public string GetDescByIdx(int idx)
    {
        string name;
        if (!dicPlayDesc.TryGetValue((uint)idx, out name))
        {
            name = string.Empty;
        }
        return name;
    }
}
