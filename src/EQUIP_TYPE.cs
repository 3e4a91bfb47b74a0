/*
 * Holds a single equipment id constant, 1300005, for the universal stone.
 */
using UnityEngine;

public enum EQUIP_TYPE
{
    RandomStone				= 1300005,				//万能灵石
}
