/*
 * Declares room quality levels and the signatures of callbacks that native code calls with result
 * codes and strings. Each delegate carries the Cdecl attribute, so a delegate marshalled to a
 * function pointer is called with the C calling convention.
 */
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace TencentMobileGaming
{
    /// <summary>
    /// Members start at 1, so default(ITMGRoomType) is 0 and matches no named level.
    /// </summary>
    public enum ITMGRoomType
    {
        ITMG_ROOM_TYPE_FLUENCY = 1,
        ITMG_ROOM_TYPE_STANDARD = 2,
        ITMG_ROOM_TYPE_HIGHQUALITY = 3,
    };
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void QAVAccompanyFileCompleteHandler(int code, bool isfinished, string filepath);

    /** @brief  音频回调
     */
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void QAVAudioCallback(bool enabled, int result, string error_info);

    /** @brief  音频准备回调
     */
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void QAVAudioReadyCallback();

    /** @brief  音频输出设备发生改变 观察者回调
     */
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void QAVAudioRouteChangeCallback(int code);

    /** @brief  回调定义
     */
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void QAVCallback(int result, string error_info);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void QAVDownloadFileCompleteCallback(int code, string filepath, string fileid);
}
