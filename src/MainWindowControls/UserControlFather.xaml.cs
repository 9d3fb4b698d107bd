/*
 * Shows the controller's current serial number and sends this panel's button actions to the
 * Controller and Cache singletons. A DispatcherTimer started on Loaded polls Controller.SnNo every
 * 100 ms and copies it into CValue. Most click handlers make one controller call. The cloth-kind
 * button and the inspection-mode button also keep their state in their own caption: the next state
 * is chosen by comparing the current caption with the string constants.
 */
using MIVARA.Spin.Common;
using MIVARA.Spin.Commands;
using MIVARA.Spin.Running;
using MIVARA.Spin.View.Views;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MIVARA.Spin.View.MainWindowControls
{
    /// <summary>
    /// UserControlFather.xaml 的交互逻辑
    /// </summary>
    public partial class UserControlFather : UserControl
    {
        private const string Normal_Good = "正常布种";
        private const string Thin_Good = "薄 布";
        private const string Thick_Good = "厚 布";
        private const string Special_Good = "特殊布种";
        private const string AUTO_FLAW = "自动验布";
        private const string USER_FLAW = "手动验布";
        /// <summary>
        /// Created and started in UserControl_Loaded. Its ticks keep the serial number box in step
        /// with the controller.
        /// </summary>
        System.Windows.Threading.DispatcherTimer dispatcherTimer = null;
        public UserControlFather()
        {
            InitializeComponent();
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The timer is created on every Loaded event, so the one from an earlier load is
            // stopped first and only one timer polls.
            dispatcherTimer?.Stop();
            dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(OnTimerHandler);
            // A 100 ms interval, so a new controller SnNo appears on screen within about a tenth
            // of a second.
            dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            dispatcherTimer.Start();
        }
        private void OnTimerHandler(object sender, EventArgs e)
        {

            // Text is written only when it differs from SnNo, so most ticks change nothing on
            // screen.
            if (!Controller.GetInstance().SnNo.Equals(CValue.Text))
                CValue.Text = Controller.GetInstance().SnNo;
        }

        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            VirtualKeyboard virtualKeyboard = new VirtualKeyboard();
            // The keyboard dialog opens with the current serial number, and ShowDialog blocks this
            // handler until the dialog closes.
            virtualKeyboard.setClothNumber(Controller.GetInstance().SnNo);
            virtualKeyboard.ShowDialog();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Controller.GetInstance().NextSnNo();
        }

        private void btnKind_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The caption is the state. Normal goes to thin (code 1), thin to thick (2), thick
                // to special (3), and any other caption, special included, goes back to normal
                // (0). Each code passed to ChangedClothKind is the index of the new caption.
                if (btnKind.Content.Equals(Normal_Good))
                {
                    btnKind.Content = Thin_Good;
                    Controller.GetInstance().ChangedClothKind(1);
                }
                else if (btnKind.Content.Equals(Thin_Good))
                {
                    btnKind.Content = Thick_Good;
                    Controller.GetInstance().ChangedClothKind(2);
                }
                else if (btnKind.Content.Equals(Thick_Good))
                {
                    btnKind.Content = Special_Good;
                    Controller.GetInstance().ChangedClothKind(3);
                }
                else
                {
                    btnKind.Content = Normal_Good;
                    Controller.GetInstance().ChangedClothKind(0);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. The caption is set before the controller
                // call, so if that call throws, the new caption stays.
                LogisTrac.WriteLog($"btnKind_Click:{ex.Message}");
            }
        }

        private void AutoName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the manual caption switches to auto with AutoFlaw true. Any other caption
                // switches to manual with AutoFlaw false.
                if (AutoName.Content.ToString().Equals(USER_FLAW))
                {
                    AutoName.Content = AUTO_FLAW;
                    Cache.GetInstance().AutoFlaw = true;
                }
                else
                {
                    AutoName.Content = USER_FLAW;
                    Cache.GetInstance().AutoFlaw = false;
                }
            }
            catch (Exception ex)
            {
                LogisTrac.WriteLog($"AutoName_Click:{ex.Message}");
            }
        }

        private void Zero_Click(object sender, RoutedEventArgs e)
        {
            Controller.GetInstance().Zero();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {

            // The cloth width and count in Cache are reset to 0 only after SaveGoods has run.
            Controller.GetInstance().SaveGoods();
            Cache.GetInstance().ClothWidth = 0;
            Cache.GetInstance().GetCount = 0;
        }

        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            Controller.GetInstance().MinWindows();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Controller.GetInstance().Exit();
        }
    }
}
