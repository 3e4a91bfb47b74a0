/// <summary>
/// Each value is the round count itself, so (int)FIVE gives 5 rounds.
/// </summary>
public enum GAME_GUESS_TIMES
{
    // 每局游戏猜拳次数
    ONE   = 1,                            // 一局游戏猜一次
    THREE = 3,                            // 一局游戏猜三次
    FIVE  = 5,                            // 一局游戏猜五次
    NINE  = 9,                            // 一局游戏猜九次
}
