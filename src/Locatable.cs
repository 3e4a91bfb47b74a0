using System.Collections.Generic;

/// <summary>
/// An object of the scene that the server creates: an NPC, a player, the hero. The create packet
/// starts with the fields every object has; each kind reads its own after them.
/// </summary>
public class Locatable
{
    public delegate void AttrDataChanged(uint type);

    /// <summary>Listeners of the object's attributes (head marks, forms showing it).</summary>
    public AttrDataChanged onAttrDataChanged;

    public ObjGUID Guid;
    public string Name = string.Empty;
    public bool isActive;

    protected ObjectDef.OBJECT_TYPE m_ObjectType;

    /// <summary>The 64-bit attribute values the server sent, by attribute id (PropertyDefine).</summary>
    public Dictionary<int, long> m_I64Values = new Dictionary<int, long>();

    public Locatable(ObjectDef.OBJECT_TYPE objectType)
    {
        m_ObjectType = objectType;
    }

    /// <summary>The common object fields: the guid.</summary>
    public virtual void ReadFromCreatePacket(NetPacket recvPacket)
    {
        recvPacket.Read(out Guid);
    }

    private Dictionary<AttrDataChanged, UnityEngine.Object> mOwners = new Dictionary<AttrDataChanged, UnityEngine.Object>();

    /// <summary>Adds a listener once; it is dropped when its owner is destroyed.</summary>
    public void AddAttrEventHandlerOfObj(UnityEngine.Object owner, AttrDataChanged handler)
    {
        onAttrDataChanged -= handler;
        onAttrDataChanged += handler;
        mOwners[handler] = owner;
    }

    /// <summary>Tells the listeners that an attribute (an Ncattr value) has changed.</summary>
    public void BoardCastAttrDataChanged(uint type)
    {
        foreach (KeyValuePair<AttrDataChanged, UnityEngine.Object> pair in new List<KeyValuePair<AttrDataChanged, UnityEngine.Object>>(mOwners))
        {
            if (pair.Value == null)
            {
                onAttrDataChanged -= pair.Key;
                mOwners.Remove(pair.Key);
            }
        }
        if (onAttrDataChanged != null)
        {
            onAttrDataChanged(type);
        }
    }

    /// <summary>A 64-bit attribute value; 0 when the server has not sent it.</summary>
    public long GetI64Value(int index)
    {
        long value;
        return m_I64Values.TryGetValue(index, out value) ? value : 0;
    }

    /// <summary>Whether the object takes part in one of the hero's quests.</summary>
    public virtual bool IsQuestRelation()
    {
        return false;
    }
}
