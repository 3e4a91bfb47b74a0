/// <summary>
/// Codes start at 1, so a default zero value names no game.
/// </summary>
public enum LITTLE_GAME_TYPE
    {
        GUESS = 1,
        PUZZLE = 2
    };
