/*
 * A live list of flaws in detection order. AddFlaw numbers each MFlaw by its position and appends
 * it to the collection held in the AllIcons dependency property, which the Flaws list shows. It
 * then scrolls to the new row. Zero empties the collection, so numbering restarts at 1.
 */
using MIVARA.Spin.Common;
using MIVARA.Spin.ViewModle.Flaw;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace MIVARA.Spin.View.MainWindowControls
{
    /// <summary>
    /// UCFlawListOnTime.xaml 的交互逻辑
    /// </summary>
    public partial class UCFlawListOnTime : UserControl
    {
        /// <summary>
        /// 依赖属性
        /// </summary>
        public static readonly DependencyProperty AllIconsProperty =
            DependencyProperty.Register("AllIcons", typeof(ObservableCollection<MFlaw>), typeof(UCFlawListOnTime), new PropertyMetadata(null));

        /// <summary>
        /// 内容赋值
        /// </summary>
        private ObservableCollection<MFlaw> AllIcons
        {
            get { return (ObservableCollection<MFlaw>)GetValue(AllIconsProperty); }
            set { SetValue(AllIconsProperty, value); }
        }

        /// <summary>
        /// 临时变量
        /// </summary>
        ObservableCollection<MFlaw> Tmps = new ObservableCollection<MFlaw>();

        /// <summary>
        /// 实例
        /// </summary>
        public UCFlawListOnTime()
        {
            InitializeComponent();
            // AllIcons and Tmps refer to the same collection, so clearing or adding through
            // AllIcons changes Tmps too.
            AllIcons = Tmps;
        }

        /// <summary>
        /// 清零
        /// </summary>
        public void Zero()
        {
            AllIcons.Clear();
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="flaw"></param>
        public void AddFlaw(MFlaw flaw)
        {
            try
            {
                // The Id overwrites any value the caller set and is computed before Add. For
                // example, with three items present the new flaw gets Id "4".
                flaw.Id = (AllIcons.Count + 1).ToString();
                AllIcons.Add(flaw);
                // The item added just above is the last one, so the list is never empty here.
                Flaws.ScrollIntoView(Flaws.Items[Flaws.Items.Count - 1]);
            }
            catch (Exception ex) 
            {
                // If scrolling fails, the flaw has already been added and numbered; only the
                // message is logged.
                LogisTrac.WriteLog(string.Format("AddFlaw:{0}", ex.Message));
            }
        }
    }
}
