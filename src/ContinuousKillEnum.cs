/*
 * Kill event kinds numbered 1 to 5, with no zero value.
 */
using UnityEngine;

enum ContinuousKillEnum
{
    CKE_NORMALKILL = 1,
    CKE_CONTINUOUSKILL = 2,
    CKE_SHORTCONTINUOUSKILL = 3,
    CKE_DEAD = 4,
    CKE_FIRSTBLOOD = 5
}
