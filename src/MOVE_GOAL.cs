/// <summary>
/// Three movement goals with spaced codes 33, 44 and 55, so they cannot be stepped through by
/// adding one.
/// </summary>
public enum MOVE_GOAL
    {
        MOVE_GOAL_IDLE_PATROL = 33,
        MOVE_GOAL_TO_ATTACK = 44,
        MOVE_GOAL_TO_ESCAPE = 55,
    }
