/*
 * Sends usage events to the native telemetry library without blocking the caller. Init calls the
 * library's LM_Init, and MainWindow calls it before sending its first event. Each event method
 * logs its name at once, then starts a new thread that fills zero, one or two key/value pairs and
 * calls LM_TrackEvent with the category name, event id, label and pair count. Every event method
 * returns 0 right away, so the value says nothing about whether the event was recorded.
 */
using GardeVo.Commons;
using System;
using System.Threading;

namespace GardeVo
{
    public static class BigDataMethod
    {
        /// <summary>
        /// Returns 0 when the call throws, for example when the library cannot be loaded; otherwise
        /// it returns whatever LM_Init returns.
        /// </summary>
        public static int Init()
        {
            try
            {
                return DllImport.LM_Init();
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("Init error: {0}", ex.Message));
                return 0;
            }
        }
        /// <summary>
        /// Passes an empty pair with a count of 0, because the ref parameter still needs an
        /// argument; labelValue is 1 in every event method here.
        /// </summary>
        public static UInt32 businessEvent(string eventName, string _dm = "KbdBacklightData")
        {
            LogHelper.WriteLog(string.Format("BigData-> businessEvent: {0}", eventName));
            // Threads created this way are foreground threads by default, so a call still in
            // progress keeps the process alive after Application.Shutdown until it returns.
            Thread thread = new Thread(new ThreadStart(delegate ()
            {
                try
                {
                    ParamPair pair = new ParamPair();
                    // The category string is the enum member's name, such as "Business", so
                    // renaming a member changes what the library receives.
                    DllImport.LM_TrackEvent(BigDataEvritraDriverMgrCategory.Business.ToString(), eventName, _dm, 1, 0, ref pair);
                }
                catch (Exception ex)
                {
                    // Exceptions are caught on the worker thread, because an unhandled one there
                    // would end the whole process.
                    LogHelper.WriteLog(string.Format("clickEventError: {0}", ex.Message));
                }
            }));
            thread.Start();
            return 0;
        }
        /// <summary>
        /// Sends the single key/value pair with a count of 1.
        /// </summary>
        public static UInt32 showEvent(string eventName, string key, string value, string _dm = "KbdBacklightData")
        {
            LogHelper.WriteLog(string.Format("BigData-> showEvent: {0}", eventName));
            Thread thread = new Thread(new ThreadStart(delegate ()
            {
                try
                {
                    ParamPair pair = new ParamPair();
                    pair.Key = key;
                    pair.Value = value;
                    DllImport.LM_TrackEvent(BigDataEvritraDriverMgrCategory.Show.ToString(), eventName, _dm, 1, 1, ref pair);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(string.Format("clickEventError: {0}", ex.Message));
                }
            }));
            thread.Start();
            return 0;
        }
        public static UInt32 reportEvent(string eventName, string _dm = "KbdBacklightData")
        {
            LogHelper.WriteLog(string.Format("BigData-> reportEvent: {0}", eventName));
            Thread thread = new Thread(new ThreadStart(delegate ()
            {
                try
                {
                    ParamPair pair = new ParamPair();
                    DllImport.LM_TrackEvent(BigDataEvritraDriverMgrCategory.Report.ToString(), eventName, _dm, 1, 0, ref pair);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(string.Format("clickEventError: {0}", ex.Message));
                }
            }));
            thread.Start();
            return 0;
        }
        public static UInt32 reportEvent(string eventName, string key, string value, string _dm = "KbdBacklightData")
        {
            LogHelper.WriteLog(string.Format("BigData-> reportEvent: {0}", eventName));
            Thread thread = new Thread(new ThreadStart(delegate ()
            {
                try
                {
                    ParamPair pair = new ParamPair();
                    pair.Key = key;
                    pair.Value = value;
                    DllImport.LM_TrackEvent(BigDataEvritraDriverMgrCategory.Report.ToString(), eventName, _dm, 1, 1, ref pair);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(string.Format("clickEventError: {0}", ex.Message));
                }
            }));
            thread.Start();
            return 0;
        }
        /// <summary>
        /// Callers in MainWindow pass "KbdBacklight" as _dm, so the default label is replaced
        /// there.
        /// </summary>
        public static UInt32 clickEvent(string eventName, string _dm = "KbdBacklightData")
        {
            LogHelper.WriteLog(string.Format("BigData-> clickEvent: {0}", eventName));
            Thread thread = new Thread(new ThreadStart(delegate ()
            {
                try
                {
                    ParamPair pair = new ParamPair();
                    DllImport.LM_TrackEvent(BigDataEvritraDriverMgrCategory.Click.ToString(), eventName, _dm, 1, 0, ref pair);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(string.Format("clickEventError: {0}", ex.Message));
                }
            }));
            thread.Start();
            return 0;
        }
        public static UInt32 clickEvent(string eventName, string key, string value, string _dm = "KbdBacklightData")
        {
            LogHelper.WriteLog(string.Format("BigData-> clickEvent: {0}", eventName));
            Thread thread = new Thread(new ThreadStart(delegate ()
            {
                try
                {
                    ParamPair pair = new ParamPair();
                    pair.Key = key;
                    pair.Value = value;
                    DllImport.LM_TrackEvent(BigDataEvritraDriverMgrCategory.Click.ToString(), eventName, _dm, 1, 1, ref pair);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(string.Format("clickEventError: {0}", ex.Message));
                }
            }));
            thread.Start();
            return 0;
        }
        /// <summary>
        /// Needs all five strings plus an optional label; a four-argument call such as MainWindow's
        /// binds to the one-pair overload instead.
        /// </summary>
        public static UInt32 clickEvent(string eventName, string key, string value, string key2, string value2,string _dm = "KbdBacklightData")
        {
            LogHelper.WriteLog(string.Format("BigData-> clickEvent: {0}", eventName));
            Thread thread = new Thread(new ThreadStart(delegate ()
            {
                try
                {
                    // Setting fields directly on the new array elements relies on ParamPair being
                    // a value type, so each element already exists; the array overload then
                    // marshals both pairs with a count of 2.
                    ParamPair[] pairs = new ParamPair[2];
                    pairs[0].Key = key;
                    pairs[0].Value = value;
                    pairs[1].Key = key2;
                    pairs[1].Value = value2;
                    DllImport.LM_TrackEvent(BigDataEvritraDriverMgrCategory.Click.ToString(), eventName, _dm, 1, 2, pairs);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog(string.Format("clickEventError: {0}", ex.Message));
                }
            }));
            thread.Start();
            return 0;
        }

        /// <summary>
        /// Member names become the category strings sent to the library, so their spelling is part
        /// of the recorded data.
        /// </summary>
        public enum BigDataEvritraDriverMgrCategory
        {
            Click,
            Show,
            Business,
            Report
        }

        public class BigDataEvritraDriverMgrEvent
        {
            public BigDataEvritraDriverMgrEvent()
            {
            }
			
			/// <summary>
			/// Holds the event id strings that MainWindow passes as eventName.
			/// </summary>
			public class KbdBacklightBigData
			{
			   public KbdBacklightBigData(){}
			   public static string ShowKbdBack = "FB3640";
			   public static string ClickModel = "FB3641";
			   public static string ReportShortcuts = "FB3642";
			   public static string ClickSRTipsTopClose = "FB3643";
			}
		}
    }
}
