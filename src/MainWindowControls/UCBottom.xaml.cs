/*
 * Refreshes a status bar every 100 ms while loaded. Each Tick runs on the UI thread. It reads the
 * meter count and speed from the Cache singleton and the flaw count and score from the Controller
 * singleton, then formats them into text blocks. A text block is reassigned only when its
 * formatted string differs from what it already shows. The clock is the exception and is set on
 * every tick.
 */
using MIVARA.Spin.Commands;
using MIVARA.Spin.Common;
using MIVARA.Spin.Running;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;


namespace MIVARA.Spin.View.MainWindowControls
{
    /// <summary>
    /// UCBottom.xaml 的交互逻辑
    /// </summary>
    public partial class UCBottom : UserControl
    {
        //计时器
        DispatcherTimer dispatcherTimer = null;

        /// <summary>
        /// 实例
        /// </summary>
        public UCBottom()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A new timer starts on every Loaded event; ShowBottomData stops the one before it.
            ShowBottomData();
        }

        /// <summary>
        /// 显示底部数据
        /// </summary>
        private void ShowBottomData()
        {
            // On the first call the field is still null, so the null-conditional skips Stop. The
            // old timer keeps its Tick handler but no longer fires once stopped.
            dispatcherTimer?.Stop();
            //实例化计时器
            dispatcherTimer = new DispatcherTimer();
            //事件
            dispatcherTimer.Tick += new EventHandler(OnTimerHandler);
            //时长
            dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);//ms
            //开始
            dispatcherTimer.Start();
        }

        /// <summary>
        /// 事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimerHandler(object sender, EventArgs e)
        {
            // Each value is formatted twice: once to compare and once to assign. For example,
            // CMeter 1234.5 shows as "1,234.50 米" under an en-US culture.
            try
            {
                //检查米数
                if (!string.Format("{0} 米", Cache.GetInstance().CMeter.ToString("N")).Equals(txtCheckedValue.Text))
                    txtCheckedValue.Text = string.Format("{0} 米", Cache.GetInstance().CMeter.ToString("N"));

                //速度
                if (!txtSpeedValue.Text.Equals(string.Format("{0} 米/分钟", Cache.GetInstance().Speed.ToString("N"))))
                    txtSpeedValue.Text = string.Format("{0} 米/分钟", Cache.GetInstance().Speed.ToString("N"));
                
                //时间
                txtDateTimeValue.Text = DateTime.Now.ToString();
                
                //瑕疵数量
                if (!Controller.GetInstance().FlawCount.ToString().Equals(txtFlawCountValue.Text))
                    txtFlawCountValue.Text = string.Format("{0}", Controller.GetInstance().FlawCount);
                
                //当前计分
                if (!string.Format("  - {0}", Controller.GetInstance().Scores).Equals(txtTotalDeductValue.Text))
                    txtTotalDeductValue.Text = string.Format("  - {0}", Controller.GetInstance().Scores);
            }
            catch (Exception ex)
            {
                // Only the message is logged. Fields after the failing one keep their old text
                // until a later tick succeeds, and the timer keeps running.
                LogisTrac.WriteLog(string.Format("OnTimerHandler:{0}", ex.Message));
            }
        }
    }
}
