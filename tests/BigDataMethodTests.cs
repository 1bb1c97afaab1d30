using System;
using Xunit;

namespace GardeVo.Tests
{
    /// <summary>
    /// Usage events as the program sends them, read back from the analytics stand-in's file.
    /// </summary>
    public class BigDataMethodTests
    {
        [Fact]
        public void InitReturnsThePluginResult()
        {
            Assert.Equal(1, BigDataMethod.Init());
        }

        [Fact]
        public void ClickEventsReachThePluginWithEveryPair()
        {
            string label = Guid.NewGuid().ToString();

            BigDataMethod.clickEvent("FB3641", "mode", "HIGH", label);
            BigDataMethod.clickEvent("FB3641", "mode", "OFF", "from", "键盘", label);

            Assert.True(Poll.PluginWrote("Click\tFB3641\t" + label + "\t1\tmode=HIGH"));
            Assert.True(Poll.PluginWrote("Click\tFB3641\t" + label + "\t1\tmode=OFF\tfrom=键盘"));
        }
    }
}
