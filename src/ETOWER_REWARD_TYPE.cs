/// <summary>
/// Tower reward kinds, numbered from zero; the none value is 2, so zero means normal.
/// </summary>
enum ETOWER_REWARD_TYPE
{
    E_TRT_NORMAL,
    E_TRT_LOYALTY,
    E_TRT_NONE,
}
