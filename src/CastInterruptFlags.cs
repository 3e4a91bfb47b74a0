/// <summary>
/// Distinct power-of-two bit flags that combine with bitwise OR to give several cast interrupt
/// causes; zero means none.
/// </summary>
enum CastInterruptFlags
{
    CAST_INTERRUPT_NULL             = 0x00,
    CAST_INTERRUPT_ON_SILENCE       = 0x01,    // 沉默
    CAST_INTERRUPT_PUSHBACK         = 0x02,    // 被击退
    CAST_INTERRUPT_ON_STUNNED       = 0x04,    // 眩晕
    CAST_INTERRUPT_ON_MOVEMENT      = 0x08,    // 移动
    CAST_INTERRUPT_ON_DAMAGE_TAKEN  = 0x10,    // 受到伤害
}
