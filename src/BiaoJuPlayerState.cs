/// <summary>
/// Implicit values 0 to 2. E_PLAYER_NONE is the default of an unset field.
/// </summary>
enum BiaoJuPlayerState
{
    E_PLAYER_NONE,
    E_PLAYER_AWAY,     //放弃
    E_PLAYER_COME_HERE, //结目标刷到他了
}
