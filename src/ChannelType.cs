/*
 * Numbers the channels: zero for local, then eleven channel codes from 11 to 21, with no values
 * between 1 and 10.
 */
using UnityEngine;

public enum ChannelType
{
    CT_LOCAL = 0,

    CT_TELTATIX_FGWAN      = 11,
    CT_TELTATIX_MI         = 12,
    CT_TELTATIX_UC         = 13,
    CT_TELTATIX_DL         = 14,
    CT_TELTATIX_GAMECENTER = 15,
    CT_TELTATIX_SLL        = 16,
    CT_TELTATIX_SQ         = 17,
    CT_TELTATIX_ANZHI      = 18,
    CT_TELTATIX_BAIDU      = 19,
    CT_TELTATIX_MEIZU      = 20,
    CT_TELTATIX_YYB        = 21,
}
