/// <summary>
/// Lists the monster-intrusion result codes with explicit values 5600 to 5612, so GMI_OK shares its
/// number with GErrorCode.GangMonsterIntrusionBegin.
/// </summary>
internal enum GangMonsterIntrusionError
{
    GMI_OK              = 5600,
    GMI_NO_REWARD       = 5601,
    GMI_NO_GANG         = 5602,
    GMI_NO_BOSS         = 5603,
    GMI_NO_REWARD_TYPE  = 5604,
    GMI_NO_REWARD_BOX   = 5605,
    GMI_CREATE_BOX_ERR  = 5606,
    GMI_REINFORCE_COUNT_MAX  = 5607,
    GMI_IS_NOT_IN_GANG_MAP      = 5608,
    GMI_HAS_NO_HOOK     = 5609,
    GMI_GANG_TITLE_ERR  = 5610,
    GMI_MONEY_NOT_ENOUGH= 5611,
    GMI_ALREADY_BOSS    = 5612,
}
