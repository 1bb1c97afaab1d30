/*
 * Declares the native calls the program makes: SendMessage and FindWindow from User32 for window
 * messaging, and three cdecl functions from the keyboard backlight library. GetKbdledMode returns
 * a status code, 0 on success, and writes the mode through its ref argument. The mode numbers
 * match tagKbdBackLightStatus and BacklightLevelType, so callers cast between them directly.
 */
using System;

namespace GardeVo.Commons
{
    /// <summary>
    /// P/Invoke declarations for window messaging and the keyboard driver library. The driver
    /// calls return 0 on success.
    /// </summary>
    public class WndHelper
    {
        /// <summary>
        /// Shared by the three driver imports; the library is only loaded on the first call, so a
        /// missing file shows up then as an exception.
        /// </summary>
        private const string kbdDriver = "KbdBacklightAPI.dll";

        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(int hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [System.Runtime.InteropServices.DllImport(kbdDriver, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern int SetFlipOpenStatus(int status);

        [System.Runtime.InteropServices.DllImport(kbdDriver, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern uint SetKbdledMode(uint mode);

        [System.Runtime.InteropServices.DllImport(kbdDriver, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public static extern uint GetKbdledMode(ref uint mode);

        /// <summary>
        /// The driver's levels, numbered like KbdBackLightModel.EnumKbdBackLightStatus.
        /// </summary>
        public enum tagKbdBackLightStatus
        {
            KB_BACKLIGHT_AUTO,
            KB_BACKLIGHT_OFF,
            KB_BACKLIGHT_LOW,
            KB_BACKLIGHT_HIGH
        }
    }
}
