// Stand-in for the Tencent GME voice SDK: the callback when a recorded file has played.
using System.Runtime.InteropServices;

namespace TencentMobileGaming
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void QAVPlayFileCompleteCallback(int code, string filepath);
}
