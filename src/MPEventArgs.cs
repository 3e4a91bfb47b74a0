using System.Collections.Generic;

/// <summary>
/// One client event: its kind, an optional object id and any values that go with it.
/// </summary>
public class MPEventArgs
{
    public MPETypes Type;
    public uint UID;
    public List<object> Params = new List<object>();

    public MPEventArgs()
    {
    }

    public MPEventArgs(MPETypes type, uint uid = 0)
    {
        Type = type;
        UID = uid;
    }
}
