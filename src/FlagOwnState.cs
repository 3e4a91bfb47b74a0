/// <summary>
/// Who owns a flag: nobody at zero, blue at one, red at two.
/// </summary>
enum FlagOwnState
{
    FlagOwnState_Free = 0,
    FlagOwnState_Blue = 1,
    FlagOwnState_Red = 2
}
