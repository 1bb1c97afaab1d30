/*
 * Starts the program as a single instance and passes command codes between instances. Main turns
 * the first argument into a code, using ShowWin when there is none, and builds App with it. The
 * first process to create the named mutex merges the style dictionaries and shows MainWindow.
 * Every other process, and every uninstall request, looks for the running window, sends it the
 * code as a window message and shuts itself down. The two constants must match the cases handled
 * in MainWindow's message hook.
 */
using GardeVo.Commons;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;

namespace GardeVo
{
    public partial class App : Application
    {
        /// <summary>
        /// Kept in a field so the mutex object stays referenced for the life of this App; a second
        /// IsFirstWindow call on the same App returns false because the mutex is only created once.
        /// </summary>
        Mutex mutex;
        /// <summary>
        /// Both codes are used as window message ids; 1044 and 1045 lie above WM_USER (1024), the
        /// range set aside for application-defined messages.
        /// </summary>
        public const int ShowWin = 1044;
        public const int UnInstaled = 1045;//卸载亮度调节  
        internal bool IsFirstWindow()
        {
            bool createdNew = false;
            if (mutex == null)
            {
                string mutexId = Assembly.GetExecutingAssembly().GetName().Name;
                // Asks for initial ownership; createdNew is true only when no other process
                // already has a mutex with this assembly name, so only the first running copy gets
                // true.
                mutex = new Mutex(true, mutexId, out createdNew);
            }
            return createdNew;
        }

        public App(int type = ShowWin)
        {
            // Any code other than UnInstaled, for example 7, takes the normal path; a second
            // instance then forwards 7 and the running window's hook ignores it.
            if (type == UnInstaled)
            {
                UnInstall();
                SendMessageToWin(type);
            }
            else //正常启动
            {
                if (IsFirstWindow())
                {
                    // Merged before MainWindow is constructed so its XAML can resolve these styles
                    // when it loads.
                    AddResourceDictionary();
                    MainWindow mainWindow = new MainWindow();
                    LogHelper.WriteLog("first win ,create window");
                    mainWindow.Show();
                }
                else
                {
                    SendMessageToWin(type);//send
                }
            }
        }

        /// <summary>
        /// send msg to open
        /// </summary>
        /// <param name="type"></param>
        private void SendMessageToWin(int type)
        {
            LogHelper.WriteLog(string.Format("send msg {0} to GardeVo", type));
            IntPtr winHandle = GetWinHandle();
            if (winHandle != IntPtr.Zero)
            {
                // Passes the code as the message id with zero wParam and lParam, so the receiving
                // hook can only switch on the id.
                WndHelper.SendMessage((int)winHandle, type, IntPtr.Zero, IntPtr.Zero);
            }
            // Shuts down whether or not a window was found, so a forwarding instance never shows a
            // window of its own.
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Uninstall LAP
        /// </summary>
        public static void UnInstall(bool shutdown =false)
        {
            try
            {
                int result = WndHelper.SetFlipOpenStatus(0);
                LogHelper.WriteLog(string.Format("DisEnable GardeVo, result={0};", result));
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("DisEnable GardeVo Error, Message= {0}", ex.Message));
            }
            // Only MainWindow's message hook passes true; the command-line path shuts down later
            // in SendMessageToWin.
            if (shutdown)
            {
                Application.Current.Shutdown();
            }
        }

        private void AddResourceDictionary()
        {
            ResourceDictionary buttonsResourceDictionary = new ResourceDictionary();
            buttonsResourceDictionary.Source = new Uri("/Styles/ButtonStyle.xaml", UriKind.RelativeOrAbsolute);
            this.Resources.MergedDictionaries.Add(buttonsResourceDictionary);

            ResourceDictionary resDefinitionResourceDictionary = new ResourceDictionary();
            resDefinitionResourceDictionary.Source = new Uri("/Resources/Resdefinition.xaml", UriKind.RelativeOrAbsolute);
            this.Resources.MergedDictionaries.Add(resDefinitionResourceDictionary);
        }

        private IntPtr GetWinHandle()
        {
            // Looks up the window by title first, then falls back to any process named GardeVo
            // that has a main window.
            IntPtr winHandle = WndHelper.FindWindow(null, "开机画面定制");
            if(winHandle != IntPtr.Zero)
            {
                return winHandle;
            }
            Process[] processes;
            processes = Process.GetProcessesByName("GardeVo");
            if (processes != null && processes.Count() > 0)
            {
                Process proc = processes.FirstOrDefault(s => s.MainWindowHandle != IntPtr.Zero);
                if (proc != null)
                {
                    return proc.MainWindowHandle;
                }
            }

            return IntPtr.Zero;
        }
    }
    public class MainApp
    {
        /// <summary>
        /// 流程入口， 默认弹显示.
        /// </summary>
        /// <param name="args">1044：显示界面，1045：卸载</param>
        [STAThread]
        public static void Main(string[] args)
        {
            LogHelper.InitLog("GardeVo");
            if (args == null || args.Length == 0)
            {
                App application = new App(App.ShowWin);
                application.Run();
            }
            else if (args != null && args.Length != 0)
            {
                int toolType;
                // A non-numeric first argument is only logged and no App is created; arguments
                // after the first are ignored.
                if (int.TryParse(args[0], out toolType))
                {
                    App application = new App(toolType);
                    LogHelper.WriteLog(string.Format("toolType={0};", toolType));
                    application.Run();
                }
                else
                {
                    LogHelper.WriteLog("input par error");
                }
            }
        }
    }
}
