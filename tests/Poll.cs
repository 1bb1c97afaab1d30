/*
 * Waits up to about five seconds, checking every 50 milliseconds, for work done on the program's
 * own threads, and reads the analytics log from the working directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace GardeVo.Tests
{
    /// <summary>
    /// Waits for what the program's own threads do, and reads what the analytics stand-in wrote.
    /// </summary>
    internal static class Poll
    {
        public static bool Until(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > 5000)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }

        public static string[] PluginLines()
        {
            string file = Path.Combine(Environment.CurrentDirectory, "DataPlugin.log");
            // A file not created yet reads as no lines, so waiting just goes on.
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }

        public static bool PluginWrote(string line, int afterLine = 0)
        {
            // The whole file is read again on each check; afterLine skips the lines already there.
            return Until(() => PluginLines().Skip(afterLine).Contains(line));
        }
    }
}
