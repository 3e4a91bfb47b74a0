/// <summary>
/// Flag point states; the odd values are transitions toward blue or red.
/// </summary>
enum FlagPointState
{
    FlagPoint_Free = 0,
    FlagPoint_ToBlue = 1,
    FlagPoint_Blue = 2,
    FlagPoint_ToRed = 3,
    FlagPoint_Red = 4
}
