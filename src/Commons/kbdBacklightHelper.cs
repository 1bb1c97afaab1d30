using System;
using System.Threading;

namespace GardeVo.Commons
{
    /// <summary>
    /// The view model's access to the keyboard driver, and the thread that follows changes made
    /// outside the program (the hotkey).
    /// </summary>
    public class kbdBacklightHelper
    {
        public delegate void notifyCallBack();

        private const int syncIntervalMs = 500;

        /// <summary>
        /// Reads the driver's level. A failed or impossible call (driver library missing included)
        /// is logged and gives DisabledOff and false.
        /// </summary>
        public bool GetSupportAutoModeBacklightStatus(out BacklightLevelType level)
        {
            level = BacklightLevelType.DisabledOff;
            try
            {
                uint mode = 0;
                uint result = WndHelper.GetKbdledMode(ref mode);
                if (result == 0)
                {
                    level = (BacklightLevelType)mode;
                    return true;
                }
                LogHelper.WriteLog(string.Format("GetKbdledMode failed, result={0};", result));
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("GetKbdledMode error: {0}", ex.Message));
            }
            return false;
        }

        /// <summary>
        /// True when the driver accepts the level.
        /// </summary>
        public bool SetSupportAutoModeBacklightStatus(BacklightLevelType level)
        {
            try
            {
                uint result = WndHelper.SetKbdledMode((uint)level);
                LogHelper.WriteLog(string.Format("SetKbdledMode {0}, result={1};", level, result));
                return result == 0;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("SetKbdledMode error: {0}", ex.Message));
                return false;
            }
        }

        /// <summary>
        /// Starts a background thread that reads the level about twice a second and calls back
        /// whenever it differs from the last level seen.
        /// </summary>
        public void startThread2ReverseSyncStatus(notifyCallBack callback)
        {
            // The first level is read here, so a change made while the thread starts is not lost.
            BacklightLevelType lastLevel;
            GetSupportAutoModeBacklightStatus(out lastLevel);
            Thread thread = new Thread(new ThreadStart(delegate ()
            {
                while (true)
                {
                    Thread.Sleep(syncIntervalMs);
                    BacklightLevelType level;
                    GetSupportAutoModeBacklightStatus(out level);
                    if (level != lastLevel)
                    {
                        lastLevel = level;
                        callback();
                    }
                }
            }));
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
