/// <summary>
/// Rank permission masks built by ORing EGANG_AUTHO_TYPE bits; 0x407 adds storage management to
/// 0x7.
/// </summary>
public enum EGANG_AUTHORITY
{
    TA_STUDENT     = 0,
    TA_MEMBER       = 0x1,
    TA_MAINMEM      = 0x1,
    TA_SUBDEPARTMASTER = 0x7,
    TA_DEPARTMASTER = 0x7,
    TA_ELDER        = 0x407,
    TA_SUBMASTER    = 0x41f,
    TA_MASTER       = 0x7ff,
}
