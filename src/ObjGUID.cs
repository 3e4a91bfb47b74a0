using System.Collections.Generic;

/// <summary>
/// A game object's id, 64 bits as the server sends it: the object id in bits 0-31, the server id in
/// bits 32-47 and the object type (ObjectDef.OBJECT_TYPE) in bits 48-63. ObjectDef.MAKE_GUID builds
/// one. Also its own equality comparer, so ObjGUID_NULL can be handed to a Dictionary.
/// </summary>
public struct ObjGUID : IEqualityComparer<ObjGUID>
{
    public static readonly ObjGUID ObjGUID_NULL = new ObjGUID();

    private ulong mGuid;

    public ObjGUID(ulong guid)
    {
        mGuid = guid;
    }

    /// <summary>The 64-bit value as it goes on the wire.</summary>
    public ulong Value
    {
        get { return mGuid; }
    }

    /// <summary>The object id (bits 0-31).</summary>
    public uint UID
    {
        get { return (uint)mGuid; }
    }

    /// <summary>The object id under the name the object events use; the same value as UID.</summary>
    public uint objUID
    {
        get { return (uint)mGuid; }
    }

    /// <summary>The object type (bits 48-63), an ObjectDef.OBJECT_TYPE value.</summary>
    public ushort TID
    {
        get { return (ushort)(mGuid >> 48); }
    }

    public static bool operator ==(ObjGUID left, ObjGUID right)
    {
        return left.mGuid == right.mGuid;
    }

    public static bool operator !=(ObjGUID left, ObjGUID right)
    {
        return left.mGuid != right.mGuid;
    }

    public override bool Equals(object obj)
    {
        return obj is ObjGUID && ((ObjGUID)obj).mGuid == mGuid;
    }

    /// <summary>The 64-bit value as decimal text, as players see and type a guid.</summary>
    public override string ToString()
    {
        return mGuid.ToString();
    }

    public override int GetHashCode()
    {
        return mGuid.GetHashCode();
    }

    public bool Equals(ObjGUID left, ObjGUID right)
    {
        return left.mGuid == right.mGuid;
    }

    public int GetHashCode(ObjGUID guid)
    {
        return guid.mGuid.GetHashCode();
    }
}
