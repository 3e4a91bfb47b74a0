/// <summary>
/// Object types and the ids built from them. A type's value holds the bits of every kind it is,
/// so IS_KIND_OF can test a type against a kind: bit 0 object, bit 1 unit, bit 2 creature,
/// bit 3 player, bit 4 NPC, bit 5 item, bit 6 mine object, bit 7 fire point. A player (11) is an
/// object and a unit.
/// </summary>
public static class ObjectDef
{
    public enum OBJECT_TYPE
    {
        TYPE_CREATURE = 1 | 2 | 4,
        TYPE_PLAYER = 1 | 2 | 8,
        TYPE_NPC = 1 | 2 | 16,
        TYPE_ITEM = 1 | 32,
        TYPE_MINEOBJECT = 1 | 64,
        TYPE_FIRE_POINT = 1 | 128,
    }

    /// <summary>A guid of the given type and object id on server 0.</summary>
    public static ObjGUID MAKE_GUID(OBJECT_TYPE type, uint uid)
    {
        return MAKE_GUID(type, 0, uid);
    }

    /// <summary>A guid of the given type, server id (16 bits kept) and object id.</summary>
    public static ObjGUID MAKE_GUID(OBJECT_TYPE type, uint sid, uint uid)
    {
        return new ObjGUID(((ulong)(ushort)type << 48) | ((ulong)(ushort)sid << 32) | uid);
    }

    public static SIDUID MAKE_SIDUID(uint uid, uint sid)
    {
        SIDUID id = new SIDUID();
        id.sidUID = ((ulong)sid << 32) | uid;
        return id;
    }

    /// <summary>Whether a type has every bit of the kind, i.e. is that kind or a kind below it.</summary>
    public static bool IS_KIND_OF(uint type, uint kind)
    {
        return (type & kind) == kind;
    }

    /// <summary>A map key from a type and a template id: the type in the high 32 bits.</summary>
    public static ulong GMAP_MAKE(OBJECT_TYPE type, uint id)
    {
        return ((ulong)type << 32) | id;
    }
}
