/*
 * Extends the JSON client info with packed description strings and, after Unity deserializes it,
 * turns each into text keyed by a server-side id; each entry holds that id, a string-table id and
 * optional format arguments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ClentInfoWithDesc : OperationClassBase.ClientInfoBase
{
    public List<string> allPlayDesc;

    [NonSerialized]
    Dictionary<uint, string> dicPlayDesc = new Dictionary<uint, string>();

    override public void OnAfterDeserialize()
    {
        // Runs first because it fills the string table that GetStringLangById reads below.
        base.OnAfterDeserialize();
        
        dicPlayDesc.Clear();
        foreach (var item in allPlayDesc)
        {
            if (string.IsNullOrEmpty(item))
                continue;
            TextUnpacker unpacker = new TextUnpacker(item);
            UInt32 nServerId = unpacker.UnpackUInt32();
            UInt32 nId = unpacker.UnpackUInt32();
            String desc = GetStringLangById(nId);
            if (!unpacker.IsEmpty())
            {
                desc = FormatArgs.TextUnpacker_Format(desc, unpacker);
            }
            dicPlayDesc[nServerId] = desc;
        }
        allPlayDesc.Clear();
    }

    public string GetDescByIdx(int idx)
    {
        string desc;
        // Unknown ids give an empty string.
        if (!dicPlayDesc.TryGetValue((uint)idx, out desc))
        {
            desc = string.Empty;
        }
        return desc;
    }
}
