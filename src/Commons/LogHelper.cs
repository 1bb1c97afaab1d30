using System;
using System.IO;

namespace GardeVo.Commons
{
    /// <summary>
    /// Appends timestamped lines to the program's log file. Called from several threads and from
    /// catch blocks, so writes are serialised and a failed write is dropped.
    /// </summary>
    public static class LogHelper
    {
        private static readonly object logLock = new object();
        private static string logFile;

        /// <summary>
        /// Picks name.log in a folder of that name under the user's local application data, which
        /// the user can write whatever folder the program runs from.
        /// </summary>
        public static void InitLog(string name)
        {
            try
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name);
                Directory.CreateDirectory(folder);
                logFile = Path.Combine(folder, name + ".log");
            }
            catch (Exception)
            {
                logFile = null;
            }
        }

        /// <summary>
        /// Nothing is written before InitLog has picked a file.
        /// </summary>
        public static void WriteLog(string text)
        {
            lock (logLock)
            {
                try
                {
                    if (logFile != null)
                    {
                        File.AppendAllText(logFile, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1}{2}", DateTime.Now, text, Environment.NewLine));
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
