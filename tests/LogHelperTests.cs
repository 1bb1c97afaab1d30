/*
 * Writes 50 lines from parallel threads and checks that every one arrives whole, with WriteLog's
 * timestamp.
 */
using GardeVo.Commons;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace GardeVo.Tests
{
    public class LogHelperTests
    {
        [Fact]
        public void LinesFromSeveralThreadsAllLandTimestamped()
        {
            LogHelper.InitLog("GardeVo.Tests");
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GardeVo.Tests", "GardeVo.Tests.log");
            // The log keeps lines from earlier runs, so this run's lines are picked out by a fresh
            // marker.
            string marker = Guid.NewGuid().ToString();

            Parallel.For(0, 50, i => LogHelper.WriteLog(marker + " " + i));

            string[] lines = File.ReadAllLines(file).Where(l => l.Contains(marker)).ToArray();
            Assert.Equal(50, lines.Length);
            Assert.All(lines, l => Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3} ", l));
        }
    }
}
