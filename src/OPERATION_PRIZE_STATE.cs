/// <summary>
/// The state of one reward tier of an operation activity.
/// </summary>
public enum OPERATION_PRIZE_STATE
{
    OPERATION_PRIZE_STATE_NOT_OBTAIN = 0,       //未达成
    OPERATION_PRIZE_STATE_ACCEPT_OBTAIN = 1,    //可领取
    OPERATION_PRIZE_STATE_HAVE_OBTAIN = 2,      //已领取
}
