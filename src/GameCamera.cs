using UnityEngine;

/// <summary> 相机移动类型  /// </summary>
public enum CameraCtrlType
{
    Camera_None,
    Camera_Follow,				//场景相机跟随某实体移动
    Camera_Move,				//相机移动到指定点
    Camera_Fade,				//相机渐隐渐显
    Camera_Jump_Follow,         //相机跳到指定点过渡到跟随模式
    camera_Boss,                //boss模式
    camera_FixTargetAndCam,       //固定目标和相机
    camera_FixTargetHalfAndCam,       //固定目标和相机
    camera_FixCamPos,           // 固定相机位置
    camera_FixCamDirAndFollow,  //固定相机方向

    camera_CutScene,            //cg
}

/// <summary>
/// These look-at kinds mirror CameraCtrlType 6 to 9 in the same order but are numbered 0 to 3.
/// Converting between the two needs an offset of 6, not a direct cast.
/// </summary>
enum CameraLookatType
{
    Fix_TargetPosAndCamPos = 0,
    Fix_TargetPosHalfAndCamPos = 1,
    Fix_CamPos = 2,
    Fix_CamDirAndFollow = 3,
}
