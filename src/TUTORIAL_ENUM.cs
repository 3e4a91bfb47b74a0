/// <summary>
/// Tutorials the hero's tutorial component waits for: go VIP in a limited battle, the VIP trial tip.
/// </summary>
public enum TUTORIAL_ENUM
{
    TUTOR_LIMIT_BATTLE_GO_VIP = 1,
    TUTOR_LIMIT_VIP_EXPERIENCE_TIP,
}
