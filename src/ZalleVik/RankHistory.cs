/*
 * Holds one ranking entry: player identifier, name and unsigned value.
 */
namespace ZalleVik
{
    internal struct RankHistory
    {
        public ObjGUID PlayerGuid;
        public string PlayerName;
        public ulong Value;
    }
}
