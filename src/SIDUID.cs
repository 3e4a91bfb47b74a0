/// <summary>
/// An id that is unique across servers: the server id in the high 32 bits of sidUID, the id on
/// that server in the low 32 bits. ObjectDef.MAKE_SIDUID builds one.
/// </summary>
public struct SIDUID
{
    public static readonly SIDUID zero = new SIDUID();
    public static readonly SIDUID SIDUID_NULL = new SIDUID();

    /// <summary>The combined value, as it goes on the wire.</summary>
    public ulong sidUID;

    /// <summary>The server id (high 32 bits).</summary>
    public uint SID
    {
        get { return (uint)(sidUID >> 32); }
    }

    /// <summary>The id on the server (low 32 bits).</summary>
    public uint UID
    {
        get { return (uint)sidUID; }
    }

    public static bool operator ==(SIDUID left, SIDUID right)
    {
        return left.sidUID == right.sidUID;
    }

    public static bool operator !=(SIDUID left, SIDUID right)
    {
        return left.sidUID != right.sidUID;
    }

    public override bool Equals(object obj)
    {
        return obj is SIDUID && ((SIDUID)obj).sidUID == sidUID;
    }

    public override int GetHashCode()
    {
        return sidUID.GetHashCode();
    }
}
