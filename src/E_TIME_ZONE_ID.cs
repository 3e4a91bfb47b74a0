/// <summary>
/// Sparse ids 120, 124 and 201. Other values match no member.
/// </summary>
public enum E_TIME_ZONE_ID
{
    E_TZI_SEIZEWAR  = 120,  // 门派攻防
    E_TZI_GANGMATERIAL = 124,   // 帮派物资站
    E_TZI_SHWBOSS   = 201,  // 世界boss
}
