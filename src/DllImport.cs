/*
 * Declares the native entry points the app calls: Win32 window functions, the super-resolution
 * functions, the telemetry library used by BigDataMethod and the kernel32 INI reader.
 * LocalConfigTryGet wraps the INI reader so that a missing file, key or value comes back as false
 * instead of as an exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GardeVo
{
    public class DllImport
    {
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern IntPtr PostMessage(int hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern int FindWindow(string lpClassName, string lpWindowName);


        //通用接口
        [System.Runtime.InteropServices.DllImport("SuperResolutionAPI.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern uint SetSuperRStatus(uint data);

        [System.Runtime.InteropServices.DllImport("SuperResolutionAPI.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern uint SetSuperRMode(uint data);

        [System.Runtime.InteropServices.DllImport("SuperResolutionAPI.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern uint GetSuperRStatusCUISDK(ref uint data);

        [System.Runtime.InteropServices.DllImport("SuperResolutionAPI.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern uint SetSuperRStatusCUISDK(uint data);

        private const string intelAPI = "SuperResolutionAPI.dll";
        /// <summary>
        /// A P/Invoke library is loaded on the first call into it, not at startup, so a missing
        /// file surfaces as an exception from that call, which BigDataMethod catches and logs.
        /// </summary>
        public const string bigdata = @"..\..\..\DataPlugin.dll";
        #region 大数据API
        /// <summary>
        /// CharSet.Unicode passes every string as UTF-16, and Cdecl leaves stack cleanup to the
        /// caller; both must match the library's exports.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(bigdata, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "LM_Initd")]
        public static extern int LM_Init();
        [System.Runtime.InteropServices.DllImport(bigdata, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int LM_Finish();
        /// <summary>
        /// Both overloads bind the same export: ref passes a pointer to one pair, the array passes
        /// a pointer to its first element, and pairCount says how many to read.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(bigdata, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "LM_TrackEvent")]
        public static extern UInt32 LM_TrackEvent(string category, string action, string label, int labelValue, int pairCount, ref ParamPair pairs);
        [System.Runtime.InteropServices.DllImport(bigdata, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, EntryPoint = "LM_TrackEvent")]
        public static extern UInt32 LM_TrackEvent(string category, string action, string label, int labelValue, int pairCount, ParamPair[] pairs);

        #endregion

        #region LocalConfig

        /// <summary>
        ///  读配置文件参数
        /// </summary>
        /// <param name="section">段名</param>
        /// <param name="key">健名</param>
        /// <param name="def">健值</param>
        /// <param name="retVal">返回健值</param>
        /// <param name="size">缓存</param>
        /// <param name="filePath">ini file path</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        /*
         * 
         * iniContent:
         * [config]
         * key=value
         */
        /// <summary>
        /// 获取本地配置文件参数
        /// </summary>
        /// <param name="Key">健名</param>
        /// <param name="testloadUrl">键值</param>
        /// <param name="iniPath">ini路径</param>
        /// <param name="iniNode">ini node</param>
        /// <returns></returns>
        public static bool LocalConfigTryGet(string Key, ref string testloadUrl, string iniPath = @"C:\config.ini", string iniNode = @"config")
        {
            try
            {
                // A missing file skips the native call and is reported as false, the same as a
                // missing key.
                if (System.IO.File.Exists(iniPath))
                {
                    StringBuilder stringBuilder = new StringBuilder(255);
                    // The call returns the number of characters copied, at most 254 for this
                    // 255-character buffer, so longer values are cut short. A missing key or a key
                    // with no value returns 0 and leaves testloadUrl unchanged. For example,
                    // "[config]" followed by "key=abc" returns 3 and sets it to "abc".
                    if (GetPrivateProfileString(iniNode, Key, "", stringBuilder, 255, iniPath) > 0)
                    {
                        testloadUrl = stringBuilder.ToString();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into false, so callers only need to check the
                // return value.
                Commons.LogHelper.WriteLog(string.Format("LocalConfigTryGet: {0}", ex.Message));
            }
            return false;
        }
        #endregion
    }
}
