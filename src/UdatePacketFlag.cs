/// <summary>
/// The sections a team update carries: the leader, the members, the team info and target.
/// </summary>
public enum UdatePacketFlag : uint
{
    UPF_LEADER = 0x01,
    UPF_MEMBER = 0x02,
    UPF_INFO = 0x04,
}
