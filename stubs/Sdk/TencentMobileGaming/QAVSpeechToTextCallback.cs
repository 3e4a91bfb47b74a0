// Stand-in for the Tencent GME voice SDK: the callback when a recorded file has been turned into
// text.
using System.Runtime.InteropServices;

namespace TencentMobileGaming
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void QAVSpeechToTextCallback(int code, string fileid, string result);
}
