// Stand-in for the Tencent GME voice SDK's context: the one instance and its push-to-talk control.
namespace TencentMobileGaming
{
    public class ITMGContext
    {
        static ITMGContext s_Instance;

        readonly ITMGPTT m_PttCtrl = new ITMGPTT();

        public static ITMGContext GetInstance()
        {
            if (s_Instance == null)
            {
                s_Instance = new ITMGContext();
            }
            return s_Instance;
        }

        public ITMGPTT GetPttCtrl()
        {
            return m_PttCtrl;
        }
    }
}
