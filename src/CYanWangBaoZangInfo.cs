/// <summary>
/// Holds one record's highest challenge level, challenge count, state and wave number.
/// </summary>
public struct CYanWangBaoZangInfo
{
    public uint Guid;
    public uint ChallengeLevel;     // 最高层数
    public uint Counts;             // 挑战次数
    public uint State;              // 挑战状态
    public uint WaveNumber;      // 扫荡次数
}
