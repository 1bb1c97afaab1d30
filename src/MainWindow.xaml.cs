/*
 * Runs the window for choosing the keyboard backlight mode. The constructor binds it to a
 * KbdBackLightViewModel, starts telemetry and reports the view model's current Status. Once the
 * window has a handle, a message hook handles the ShowWin and UnInstaled codes that later
 * instances send through App. A radio button click turns the button's Tag into a mode, records it
 * in GlobalVariable, applies it through the view model and sends a click event.
 */
using GardeVo.Commons;
using GardeVo.Model;
using GardeVo.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Interop;
using static GardeVo.Model.KbdBackLightModel;

namespace GardeVo
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        KbdBackLightViewModel KbdBackLightVM;
        public MainWindow()
        {
            InitializeComponent();
            KbdBackLightVM = new KbdBackLightViewModel();
            this.DataContext = KbdBackLightVM;

            BigDataMethod.Init();
            BigDataMethod.showEvent(BigDataMethod.BigDataEvritraDriverMgrEvent.KbdBacklightBigData.ShowKbdBack, "mode", this.KbdBackLightVM.KbdBackLightModelData.Status.ToString(),"KbdBacklight");
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            // The hook is added here rather than in the constructor because the window's
            // HwndSource exists only after its handle has been created.
            base.OnSourceInitialized(e);
            ((HwndSource)PresentationSource.FromVisual(this)).AddHook(myHook); //接收winform消息
        }
        private IntPtr myHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                // The hook returns IntPtr.Zero and leaves handled false for every message, so WPF
                // still runs its normal processing, including for the two custom codes.
                switch (msg)
                {
                    case App.ShowWin:
                        // A minimized window is restored and activated first. Setting and then
                        // clearing Topmost raises it above the others without leaving it pinned on top.
                        if (this.WindowState == WindowState.Minimized)
                        {
                            this.WindowState = WindowState.Normal;
                        }
                        this.Activate();
                        this.Topmost = true;
                        LogHelper.WriteLog("Show GardeVo");
                        this.Topmost = false;
                        break;
                    // The app shuts down after the uninstall call even if that call failed,
                    // because UnInstall only logs its errors.
                    case App.UnInstaled:
                        App.UnInstall(true);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("Receive Message Error: {0}", ex.Message));
            }
            return IntPtr.Zero;
        }
        private void btn_Min_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
            LogHelper.WriteLog("Min GardeVo Window");
        }

        private void btn_Close_Click(object sender, RoutedEventArgs e)
        {
            // Two arguments bind to the clickEvent overload without pairs and with "KbdBacklight"
            // as the label; the event runs on its own thread while shutdown begins.
            BigDataMethod.clickEvent(BigDataMethod.BigDataEvritraDriverMgrEvent.KbdBacklightBigData.ClickSRTipsTopClose,"KbdBacklight");
            LogHelper.WriteLog("Close GardeVo Window");
            Application.Current.Shutdown();
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove(); //Drag window
        }
        private void radioBtnBkdStatus_Click(object sender, RoutedEventArgs e)
        {
            RadioButton  radioBtn = sender as RadioButton;
            if (radioBtn != null)
            {
                KbdBackLightModel.EnumKbdBackLightStatus statusTemp = KbdBackLightModel.EnumKbdBackLightStatus.OFF;
                // Tag must hold a member name such as "LOW"; if parsing fails, TryParse sets
                // statusTemp to the enum's zero value rather than keeping OFF.
                Enum.TryParse(radioBtn.Tag.ToString(), out statusTemp);
                // Unlike GetALLSettings in the view model, this also records AUTO.
                GlobalVariable.historyState = statusTemp;
                // Calling SetKbdledMode only on a change skips the call when the already active
                // button is clicked again.
                if (statusTemp != this.KbdBackLightVM.KbdBackLightModelData.Status)
                {
                    this.KbdBackLightVM.SetKbdledMode(statusTemp);
                }
                // Each listed mode sends the same ClickModel event with the view model's Status as
                // read after SetKbdledMode; any other value sends nothing.
                switch (statusTemp)
                {
                    case KbdBackLightModel.EnumKbdBackLightStatus.OFF:
                        BigDataMethod.clickEvent(BigDataMethod.BigDataEvritraDriverMgrEvent.KbdBacklightBigData.ClickModel, "mode", this.KbdBackLightVM.KbdBackLightModelData.Status.ToString(), "KbdBacklight");
                        break;
                    case KbdBackLightModel.EnumKbdBackLightStatus.LOW:
                        BigDataMethod.clickEvent(BigDataMethod.BigDataEvritraDriverMgrEvent.KbdBacklightBigData.ClickModel, "mode", this.KbdBackLightVM.KbdBackLightModelData.Status.ToString(), "KbdBacklight");
                        break;
                    case KbdBackLightModel.EnumKbdBackLightStatus.HIGH:
                        BigDataMethod.clickEvent(BigDataMethod.BigDataEvritraDriverMgrEvent.KbdBacklightBigData.ClickModel, "mode", this.KbdBackLightVM.KbdBackLightModelData.Status.ToString(), "KbdBacklight");
                        break;
                    case KbdBackLightModel.EnumKbdBackLightStatus.AUTO:
                        BigDataMethod.clickEvent(BigDataMethod.BigDataEvritraDriverMgrEvent.KbdBacklightBigData.ClickModel, "mode", this.KbdBackLightVM.KbdBackLightModelData.Status.ToString(), "KbdBacklight");
                        break;
                    default:
                        break;
                }
                

            }
        }
    }


    /// <summary>
    /// Maps null or true to Visible and false to Collapsed, which also frees the element's layout
    /// space; a value that is neither null nor a bool throws InvalidCastException.
    /// </summary>
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return Visibility.Visible;
            }
            else
            {
                if ((bool)value)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Bindings that use this converter must be one-way, because converting back always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
