/// <summary>
/// Holds one record's challenge progress: the current level, best record and failure time, plus the
/// wipe-out run's time, daily count, state and level range.
/// </summary>
public struct CShiMenJinDiInfo
{
    public uint Guid;
    public uint ChallengeLevel;         // 挑战层数
    public uint PastRecord;             // 记录
    public uint ChallengeFailTime;      // 挑战失败时间
    public uint WipeOutTime;            // 扫荡时间
    public uint TodayWipeOutTimes;      // 今日扫荡次数
    public uint WipeOutState;           // 扫荡状态
    public uint WipeOutBeginLevel;      // 扫荡开始层数
    public uint WipeOutEndLevel;        // 扫荡结束层数
}
