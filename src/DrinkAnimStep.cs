/// <summary>
/// Drink animation steps in play order: none, enter, drink, out, end.
/// </summary>
public enum DrinkAnimStep
{
    DRINK_ANIM_STEP_NONE = 0,

    DRINK_ANIM_STEP_ENTER,

    DRINK_ANIM_STEP_DRINK,

    DRINK_ANIM_STEP_OUT,

    DRINK_ANIM_STEP_END,
}
