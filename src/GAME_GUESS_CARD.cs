/// <summary>
/// Implicit values 0 to 3 in the order written. No win rule is encoded in this enum.
/// </summary>
public enum GAME_GUESS_CARD
{
    // 猜拳游戏出牌
    STICK,                      // 棒子
    TIGER,                      // 老虎
    CHICKEN,                    // 鸡
    INSECT,                     // 虫子
}
