/// <summary>
/// Implicit values 0 to 2.
/// </summary>
enum FlagType 
{
    FlagType_Ji,            // 奇旗
    FlagType_Shuai,         // 衰旗
    FlagType_Ju,            // 胜旗
}
