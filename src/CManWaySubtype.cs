/// <summary>
/// Numbers the sub-kinds of a way from 1 to 8, from boss kills through player fights, with no zero
/// member.
/// </summary>
public enum CManWaySubType
{
    CManKillBoss            = 1,
    CManUseItem             = 2,
    CManVip                 = 3,
    CManEquipSmall          = 4,
    CManAttVal              = 5,
    CManRecharge            = 6,
    CManMonthCard           = 7,
    CManPlayerFight         = 8
}
