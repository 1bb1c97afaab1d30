using System;
using System.Diagnostics;
using System.Threading;

namespace GardeVo.Tests
{
    /// <summary>
    /// Waits for what the program's own threads do.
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
    }
}
