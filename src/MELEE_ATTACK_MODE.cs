/// <summary>
/// Four melee modes numbered 0 to 3. MAM_COUNT, 4, is their count and serves as the bound.
/// </summary>
public enum MELEE_ATTACK_MODE
    {
        MAM_BARE_HANDS = 0,
        MAM_ONE_HAND = 1,
        MAM_TWO_HANDS = 2,
        MAM_BOTH_HANDS = 3,
        MAM_COUNT = 4,
    }
