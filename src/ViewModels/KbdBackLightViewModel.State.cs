/*
 * Keeps the keyboard backlight state in a view model that mirrors the driver's level and notifies
 * bound UI of property changes. Construction creates the model and helper, reads the current level
 * once, then starts a helper thread whose callback reads it again, so changes made on the driver
 * side flow back into the model and the enable flags. Setting a mode goes the other way: the
 * requested status is mapped to a driver level, and the model is updated only when the driver
 * accepts it.
 */
using GardeVo.Commons;
using GardeVo.Model;
using System;
using System.ComponentModel;
using static GardeVo.Model.KbdBackLightModel;

namespace GardeVo.ViewModels
{
    public partial class KbdBackLightViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The read and set paths change Status on this object rather than replacing it, so those
        /// updates do not go through the KbdBackLightModelData setter or its notification.
        /// </summary>
        private KbdBackLightModel kbdBackLightModelData;
        //usages: kbdbacklight driver
        private kbdBacklightHelper _kbdBacklightHelper = null;

        public KbdBackLightModel KbdBackLightModelData
        {
            get { return this.kbdBackLightModelData; }
            set
            {
                this.kbdBackLightModelData = value;
                this.RaisePropertyChanged("KbdBackLightModelData");
            }
        }

        /// <summary>
        /// Starts true, so the function box counts as enabled until the first driver read decides
        /// otherwise.
        /// </summary>
        private bool isFunEnable = true;
        public bool IsFunEnable
        {
            get { return this.isFunEnable; }
            set
            {
                this.isFunEnable = value;
                this.RaisePropertyChanged("IsFunEnable");
            }
        }

        private double opacity;
        public double Opacity
        {
            get { return this.opacity; }
            set
            {
                this.opacity = value;
                this.RaisePropertyChanged("Opacity");
            }
        }

        private bool visibility;
        /// <summary>
        /// Always the inverse of IsFunEnable, since both are set together in KbdStatusEnableSwitch.
        /// </summary>
        public bool Visibility
        {
            get { return this.visibility; }
            set
            {
                this.visibility = value;
                this.RaisePropertyChanged("Visibility");
            }
        }

        public KbdBackLightViewModel()
        {
            initialize();
        }

        public bool SetKbdledMode(EnumKbdBackLightStatus status)
        {
            return SetKbdledModeByDriver(status);
        }

        /// <summary>
        /// Passed to the helper's reverse-sync thread in initialize, so each notification re-reads
        /// the driver and the UI follows changes made outside this view model.
        /// </summary>
        public void reverseSyncNotifyUI()
        {
            GetModeByDriverAndSet();
        }

        public void KbdStatusEnableSwitch(bool value)
        {
            //true: funcbox is enabled, Opacity is 100%. false: funcbox is disabled, Opacity is 50%
            IsFunEnable = value;
            Visibility = !value;
            // For example, false gives IsFunEnable false, Visibility true and Opacity 0.5.
            Opacity = value ? 1.0 : 0.5;
            LogHelper.WriteLog($"GardeVo FunEnable is {value}");
        }
            
       

        #region

        private void initialize()
        {
            kbdBackLightModelData = new KbdBackLightModel();
            _kbdBacklightHelper = new kbdBacklightHelper();

            // The model and helper must exist before this first read, which uses both, and the
            // read runs before the sync thread is started.
            GetModeByDriverAndSet();
            _kbdBacklightHelper.startThread2ReverseSyncStatus(new kbdBacklightHelper.notifyCallBack(reverseSyncNotifyUI));
        }

        /// <summary>
        /// Get kbdbacklight from driver;
        /// return: false driver is not installed. true driver is installed and get mode is ok. 
        /// </summary>
        private bool GetModeByDriverAndSet()
        {
            BacklightLevelType kbdBacklightLevelType = BacklightLevelType.DisabledOff;
            bool result = false;

            // The helper assigns the out parameter, so even when this call returns false, the else
            // branch uses whatever level the helper wrote.
            if (_kbdBacklightHelper.GetSupportAutoModeBacklightStatus(out kbdBacklightLevelType))
            {
                switch (kbdBacklightLevelType)
                {
                    case BacklightLevelType.Off:
                        result = true;
                        kbdBackLightModelData.Status = EnumKbdBackLightStatus.OFF;
                        break;

                    case BacklightLevelType.Level_1:
                        result=true;
                        kbdBackLightModelData.Status = EnumKbdBackLightStatus.LOW;
                        break;
                    case BacklightLevelType.Level_2:
                        result=true;
                        kbdBackLightModelData.Status = EnumKbdBackLightStatus.HIGH;
                        break;
                    case BacklightLevelType.Auto:
                        result=true;
                        kbdBackLightModelData.Status = EnumKbdBackLightStatus.AUTO;
                        break;
                    // DisabledOff and any other unlisted level land here: Status keeps its old
                    // value and the method returns false, but the enable switch and history update
                    // below still run.
                    default:
                        result = false;
                        break;
                }
                // Only DisabledOff disables the function box; Off and every other level leave it
                // enabled.
                KbdStatusEnableSwitch(kbdBacklightLevelType != BacklightLevelType.DisabledOff);

                // Compares the integer values of the stored status and the driver level, and
                // reports an event only when they differ.
                if ((int)GlobalVariable.historyState != (int)kbdBacklightLevelType)
                {
                    BigDataMethod.reportEvent(BigDataMethod.BigDataEvritraDriverMgrEvent.KbdBacklightBigData.ReportShortcuts, "mode", kbdBackLightModelData.Status.ToString(), "KbdBacklight");
                }

                // Records the model status, which after the default case is the unchanged previous
                // one.
                GlobalVariable.historyState = kbdBackLightModelData.Status;
            }
            else
            {
                KbdStatusEnableSwitch(kbdBacklightLevelType != BacklightLevelType.DisabledOff);
            }

            return result; 
        }

        /// <summary>
        /// Set  kbdbacklight from driver
        /// return :true sucessful. false: fails
        /// </summary>
        private bool SetKbdledModeByDriver(EnumKbdBackLightStatus status)
        {
            bool result = false;
            BacklightLevelType kbdBacklightLevelType = BacklightLevelType.DisabledOff;

            // For example, HIGH maps to Level_2, and any status not listed sends DisabledOff to
            // the driver.
            switch (status)
            {
                case EnumKbdBackLightStatus.AUTO:
                    kbdBacklightLevelType = BacklightLevelType.Auto;
                    break;
                case EnumKbdBackLightStatus.OFF:
                    kbdBacklightLevelType = BacklightLevelType.Off;
                    break;
                case EnumKbdBackLightStatus.LOW:
                    kbdBacklightLevelType = BacklightLevelType.Level_1;
                    break;
                case EnumKbdBackLightStatus.HIGH:
                    kbdBacklightLevelType = BacklightLevelType.Level_2;
                    break;
                default:
                    kbdBacklightLevelType = BacklightLevelType.DisabledOff;
                    break;
            }

            // Status changes only on success; on failure the old status stays and nothing re-reads
            // the driver here.
            if (_kbdBacklightHelper.SetSupportAutoModeBacklightStatus(kbdBacklightLevelType))
            {
                kbdBackLightModelData.Status = status;
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

       
        #endregion

    }
}
