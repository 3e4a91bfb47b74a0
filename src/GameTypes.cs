/// <summary>
/// The little games: their packets (no first-commit file numbers them; they start at the little
/// game error range, GErrorCode.LittleGameBegin) and the kinds of game the server opens.
/// </summary>
public enum GameTypes
{
    /// <summary>Client: open a game (its type). Server: the error code, then the game's state.</summary>
    CS_MSG_RANDOMGAME_REQUIRE = 5000,
    SC_MSG_RANDOMGAME_REQUIRE,
    /// <summary>Client: play the game again (its type).</summary>
    CS_MSG_RANDOMGAME_RESTART,
    /// <summary>Client: the sub type chosen (main type, sub type).</summary>
    CS_MSG_RANDOMGAME_SELECT_TYPE,
    /// <summary>Client: the card picked (main type, sub type, card).</summary>
    CS_MSG_SELECT_GUESS_CARD,
    /// <summary>Server: the error code, main type, card type, result level and the ingots won.</summary>
    SC_MSG_GUESSCARD_RESULT,

    /// <summary>The guess-card game.</summary>
    LITTLEGAME_TYPE_GUESS = 1,
}
