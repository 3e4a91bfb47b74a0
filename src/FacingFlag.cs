/// <summary>
/// Facing rules for casting, given as bit flags; zero sets no restriction.
/// </summary>
enum FacingFlag
{
    FACING_FLAG_ANY             = 0x00000000,//不限制朝向
    FACING_FLAG_FRONT           = 0x00000001,//仅可以对前方施法
    FACING_FLAG_TARGET_BACK     = 0x00000002,//目标必须处于背后
}
