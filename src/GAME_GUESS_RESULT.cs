/// <summary>
/// NONE (0) is the default, meaning no result yet.
/// </summary>
public enum GAME_GUESS_RESULT
{
    // 游戏结果
    NONE,                       // 无结果
    VICTORY,                    // 胜利
    FAIL,                       // 失败
    DRAW,                       // 平局
}
