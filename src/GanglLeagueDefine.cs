/// <summary>
/// Defines the gang league's phases (0 to 12), a per-page count of 15 gangs, group ids and a
/// data-state flag. GANGLEAGUE_GROUP_COUNT is an alias of TIAN at 4, so it counts the four groups,
/// and UNKNOWN, which follows it, gets the value 5.
/// </summary>
internal enum GANGLEAGUESTATE
{
    GANGLEAGUE_NONE = 0,
    GANGLEAGUE_WAITOPENSIGNUP,
    GANGLEAGUE_SIGNUP,
    GANGLEAGUE_WAITOPENPRIMARY,
    GANGLEAGUE_GATHERPRIMARY,
    GANGLEAGUE_PRIMARY,
    GANGLEAGUE_WAITOPENSEMIFINAL,
    GANGLEAGUE_GATHERSEMIFINAL,
    GANGLEAGUE_SEMIFINAL,
    GANGLEAGUE_WAITOPENFINAL,
    GANGLEAGUE_GATHERFINAL,
    GANGLEAGUE_FINAL,
    GANELEAGUE_RESULT
};

internal enum GANGLEAGUEENUM_NUM
{
    GANGLEAGUE_ENUM_WIN_LABEL_COUNT = 15,//图片一页有几个帮派
};

internal enum GANGLEAGUEGROUP
{
    GANGLEAGUE_GROUP_NONE = 0,
    GANGLEAGUE_GROUP_HUANG,
    GANGLEAGUE_GROUP_XUAN,
    GANGLEAGUE_GROUP_DI,
    GANGLEAGUE_GROUP_TIAN,
    GANGLEAGUE_GROUP_COUNT = GANGLEAGUE_GROUP_TIAN,
    GANGLEAGUE_GROUP_UNKNOWN,
};

public enum GangleagueDataType
{
    NONE_DATA = 0,
    UNDETERMINED,
    REAL_DATA,
};
