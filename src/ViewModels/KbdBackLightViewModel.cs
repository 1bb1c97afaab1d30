/*
 * Reads the current keyboard backlight mode for the view model and converts it for the radio
 * buttons. GetKbdLedStatus asks WndHelper for the native code and maps the four known codes to
 * EnumKbdBackLightStatus, using AUTO for anything else. GetALLSettings wraps that result in a new
 * model and keeps GlobalVariable.historyState on the last fixed level. The converter checks a
 * button when the bound mode's name matches the button's parameter.
 */
using GardeVo.Commons;
using GardeVo.Model;
using System;
using System.Globalization;
using System.Windows.Data;
using static GardeVo.Commons.WndHelper;
using static GardeVo.Model.KbdBackLightModel;

namespace GardeVo.ViewModels
{
    public partial class KbdBackLightViewModel : NotifyPropertyChanged
    {
        private KbdBackLightModel GetALLSettings()
        {
            KbdBackLightModel Setting = new KbdBackLightModel();
            try
            {
                GardeVo.Commons.LogHelper.WriteLog("GetALLSettings .....");
                Setting.Status = GetKbdLedStatus();
                // AUTO is not stored, so historyState keeps the last OFF, LOW or HIGH reading.
                if (Setting.Status != KbdBackLightModel.EnumKbdBackLightStatus.AUTO)
                {
                    GlobalVariable.historyState = Setting.Status;
                }
            }
            catch (Exception ex)
            {
                GardeVo.Commons.LogHelper.WriteLog("GetSettingsVer2 error ex:" + ex.Message);
            }
            GardeVo.Commons.LogHelper.WriteLog("Settings.Status: "+ Setting.Status);
            return Setting;
        }

        public KbdBackLightModel.EnumKbdBackLightStatus GetKbdLedStatus()
        {
            uint pStatus = 0;
            try
            {
                // The call's return value is ignored and only the code written to pStatus is used;
                // for example, KB_BACKLIGHT_LOW gives LOW.
                WndHelper.GetKbdledMode(ref pStatus);
                switch(pStatus)
                {
                    case (uint)tagKbdBackLightStatus.KB_BACKLIGHT_AUTO:
                        return EnumKbdBackLightStatus.AUTO;
                    case (uint)tagKbdBackLightStatus.KB_BACKLIGHT_OFF:
                        return EnumKbdBackLightStatus.OFF;
                    case (uint)tagKbdBackLightStatus.KB_BACKLIGHT_LOW:
                        return EnumKbdBackLightStatus.LOW;
                    case (uint)tagKbdBackLightStatus.KB_BACKLIGHT_HIGH:
                        return EnumKbdBackLightStatus.HIGH;
                    // Unknown codes come out as AUTO, and so do failures, through the return after
                    // the catch below.
                    default:
                        return EnumKbdBackLightStatus.AUTO;
                }
            }
            catch (Exception ex)
            {
                GardeVo.Commons.LogHelper.WriteLog("GetSettingsVer2 error ex:" + ex.Message);
            }
            return EnumKbdBackLightStatus.AUTO;
        }
    }

    public class KbdBackLightRadioBtnIsCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only an EnumKbdBackLightStatus value that comes with a parameter is compared;
            // anything else leaves the button unchecked.
            if (value is KbdBackLightModel.EnumKbdBackLightStatus && value != null && parameter != null)
            {
                KbdBackLightModel.EnumKbdBackLightStatus valueType = KbdBackLightModel.EnumKbdBackLightStatus.OFF;
                Enum.TryParse(value.ToString(), out valueType);
                KbdBackLightModel.EnumKbdBackLightStatus parameterType = KbdBackLightModel.EnumKbdBackLightStatus.OFF;
                Enum.TryParse(parameter.ToString(), out parameterType);
                // The comparison is by name: value LOW with parameter "LOW" returns true, while
                // parameter "HIGH" returns false.
                if (valueType == parameterType)
                {
                    return true;
                }
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            KbdBackLightModel.EnumKbdBackLightStatus outputType = KbdBackLightModel.EnumKbdBackLightStatus.OFF;
            // Returns the mode named by parameter, whatever value is passed in.
            Enum.TryParse(parameter.ToString(), out outputType);
            return outputType;
        }
    }
}
