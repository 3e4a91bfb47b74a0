/// <summary>
/// The classes a player can take (the hero's BaseClass).
/// </summary>
public enum PlayerClass
{
    CLASS_NONE = 0,
    CLASS_LONGQIANG = 1,
    CLASS_XINGGUAN = 2,
    CLASS_JIANXIA = 3,
    CLASS_YUNSHUIGONG = 4,
}
