using System.ComponentModel;

namespace GardeVo.Commons
{
    /// <summary>
    /// Base of the view model and the model: raises PropertyChanged for the bindings.
    /// </summary>
    public class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string property)
        {
            // Copying the handler keeps a concurrent unsubscribe from nulling it between the check
            // and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(property));
            }
        }
    }
}
