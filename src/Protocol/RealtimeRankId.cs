namespace Protocol
{
    /// <summary>
    /// Who a ranking row is about: the board type, the server id and the id of the player, pet or
    /// gang.
    /// </summary>
    public class RealtimeRankId
    {
        public uint _type;
        public uint _sid;
        public uint _guid;
    }
}
