/*
 * Two progress enums whose members run in order from not started to reward handled.
 */
using UnityEngine;
using System.Security.Cryptography;

enum RoyalRoadState
{
    /// <summary>
    /// Implicit value 0, which is also the default for an unset field.
    /// </summary>
    ROYALROAD_NOTBEGIN,
    ROYALROAD_DOING,
    ROYALROAD_COMPLETE,
    ROYALROAD_REWARD
}

public enum SMJD_WIPESTATE
{
    WIPEOUTNOTSTART,  //还没开始扫荡 
    WIPEOUTING,  //扫荡中
    WIPEOUTDONE_NOT_GETREWARD,  //扫荡完成未领取奖励
    WIPEOUTDONE_GETREWARD,  //扫荡完成已领取奖励
}
