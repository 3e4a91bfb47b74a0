namespace Instance
{
    /// <summary>
    /// The id of a map instance as the server sends it: the server id in the high 32 bits, the
    /// instance id in the low 32 bits.
    /// </summary>
    public struct InstanceGUID
    {
        public ulong instanceGuid;
    }
}
