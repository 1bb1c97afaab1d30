/*
 * Each test first puts the driver in a known level through WndHelper.SetKbdledMode and then builds
 * the view model, which reads that level when it is constructed. Later changes reach the view
 * model only through its own thread, so those checks wait with Poll.Until.
 */
using GardeVo.Commons;
using GardeVo.Model;
using GardeVo.ViewModels;
using System.Collections.Generic;
using Xunit;
using static GardeVo.Model.KbdBackLightModel;

namespace GardeVo.Tests
{
    /// <summary>
    /// The view model as the window creates it, over the driver stand-in. WndHelper.SetKbdledMode
    /// called by a test stands for the hotkey or the firmware changing the level.
    /// </summary>
    public class KbdBackLightViewModelTests
    {
        [Fact]
        public void OpeningReadsTheDriverMode()
        {
            // Level_2 has the number 3, the same as HIGH, so the model opens on HIGH, enabled and
            // fully opaque.
            WndHelper.SetKbdledMode((uint)BacklightLevelType.Level_2);

            KbdBackLightViewModel viewModel = new KbdBackLightViewModel();

            Assert.Equal(EnumKbdBackLightStatus.HIGH, viewModel.KbdBackLightModelData.Status);
            Assert.True(viewModel.IsFunEnable);
            Assert.Equal(1.0, viewModel.Opacity);
        }

        [Fact]
        public void ChoosingAModeSetsTheDriverAndTheModel()
        {
            WndHelper.SetKbdledMode((uint)BacklightLevelType.Off);
            KbdBackLightViewModel viewModel = new KbdBackLightViewModel();
            List<string> changed = new List<string>();
            viewModel.KbdBackLightModelData.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // The asserts then read the status back through the view model, check the bound model,
            // and check that the binding was told.
            Assert.True(viewModel.SetKbdledMode(EnumKbdBackLightStatus.LOW));

            Assert.Equal(EnumKbdBackLightStatus.LOW, viewModel.GetKbdLedStatus());
            Assert.Equal(EnumKbdBackLightStatus.LOW, viewModel.KbdBackLightModelData.Status);
            Assert.Contains("Status", changed);
        }

        [Fact]
        public void LevelChangedOutsideIsFollowedAndReported()
        {
            WndHelper.SetKbdledMode((uint)BacklightLevelType.Auto);
            KbdBackLightViewModel viewModel = new KbdBackLightViewModel();
            // Counts the existing lines, so that only a report written after this point can match.
            int linesBefore = Poll.PluginLines().Length;

            // Level_1 has the number 2, which is LOW.
            WndHelper.SetKbdledMode((uint)BacklightLevelType.Level_1);

            Assert.True(Poll.Until(() => viewModel.KbdBackLightModelData.Status == EnumKbdBackLightStatus.LOW));
            Assert.True(Poll.PluginWrote("Report\tFB3642\tKbdBacklight\t1\tmode=LOW", linesBefore));
        }

        [Fact]
        public void DisabledLevelDimsTheModeBoxAndKeepsStatus()
        {
            WndHelper.SetKbdledMode((uint)BacklightLevelType.Level_1);
            KbdBackLightViewModel viewModel = new KbdBackLightViewModel();

            // DisabledOff has no EnumKbdBackLightStatus value; the mode box dims to half opacity
            // while Status keeps the last real level, LOW.
            WndHelper.SetKbdledMode((uint)BacklightLevelType.DisabledOff);

            Assert.True(Poll.Until(() => !viewModel.IsFunEnable));
            Assert.Equal(0.5, viewModel.Opacity);
            Assert.Equal(EnumKbdBackLightStatus.LOW, viewModel.KbdBackLightModelData.Status);
        }
    }
}
