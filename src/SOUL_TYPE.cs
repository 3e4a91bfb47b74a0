/*
 * Soul kinds run 0 to 8 with COUNT at 9, and HAS_ACTIVE sits on bit 7 (128), above every kind.
 */
using UnityEngine;

public enum SOUL_TYPE
{
    NONE,
    SS,
    GM,
    HA,
    JH,
    LF,
    ZY,
    LT,
    LX,
    COUNT,
    HAS_ACTIVE = 1 << 7    //是否激活
}
