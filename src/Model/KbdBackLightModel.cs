using GardeVo.Commons;

namespace GardeVo.Model
{
    /// <summary>
    /// The backlight mode shown by the window; the radio buttons follow Status.
    /// </summary>
    public class KbdBackLightModel : NotifyPropertyChanged
    {
        public enum EnumKbdBackLightStatus
        {
            AUTO,
            OFF,
            LOW,
            HIGH
        }

        private EnumKbdBackLightStatus status;
        public EnumKbdBackLightStatus Status
        {
            get { return this.status; }
            set
            {
                this.status = value;
                this.RaisePropertyChanged("Status");
            }
        }
    }
}
