/*
 * A scrollable panel of flaw snapshot tiles with click selection. AddFlawSnap appends
 * MFlawSnapView items to the collection in AllFlaws, which the Flaws list displays, and scrolls to
 * the newest one. Each tile is a Canvas whose Tag holds a flaw Id. The first click on a tile gives
 * it the selected background and returns the previously selected tile to the unselected
 * background. A second click on the already selected tile opens the FlawView window for that flaw,
 * maximised and topmost. _selectedPanel is the only selection state, and Zero resets it together
 * with the items.
 */
using MIVARA.Spin.Common;
using MIVARA.Spin.View.Windows;
using MIVARA.Spin.ViewModle.Flaw;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MIVARA.Spin.View.MainWindowControls
{
    /// <summary>
    /// UCSnapInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class UCSnapInfoView : UserControl
    {
        /// <summary>
        /// 依赖属性
        /// </summary>
        public static readonly DependencyProperty AllFlawsProperty =
            DependencyProperty.Register("AllFlaws", typeof(ObservableCollection<MFlawSnapView>), typeof(UCSnapInfoView), new PropertyMetadata(null));

        /// <summary>
        /// 委托
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public delegate MFlawSnapView FlawSelected(string id);
        /// <summary>
        /// 事件
        /// </summary>
        public FlawSelected EventFlawSelected;

        /// <summary>
        /// 临时变量 已选中
        /// </summary>
        private BitmapImage _isSelectedInfo;

        /// <summary>
        /// 施加临时变量 未选中
        /// </summary>
        private BitmapImage _unSelectedInfo;

        /// <summary>
        /// 临时
        /// </summary>
        ObservableCollection<MFlawSnapView> Tmps = new ObservableCollection<MFlawSnapView>();

        /// <summary>
        /// 被选中的
        /// </summary>
        private Canvas _selectedPanel = null;

        /// <summary>
        /// 图像内容
        /// </summary>
        private ObservableCollection<MFlawSnapView> AllFlaws 
        { 
            get { return (ObservableCollection<MFlawSnapView>)GetValue(AllFlawsProperty); }
            set { SetValue(AllFlawsProperty, value); } 
        }

        /// <summary>
        /// 实例
        /// </summary>
        public UCSnapInfoView()
        {
            InitializeComponent();
            // Both names refer to one collection, and the XAML list reads it through the AllFlaws
            // property.
            AllFlaws = Tmps;
            // Both images are loaded once and shared by every tile, each time wrapped in a new
            // ImageBrush.
            _isSelectedInfo = new BitmapImage(new Uri("pack://application:,,,/MIVARA.Spin.View;component/images/selected.png", UriKind.Absolute));
            _unSelectedInfo = new BitmapImage(new Uri("pack://application:,,,/MIVARA.Spin.View;component/images/unselected.png", UriKind.Absolute));
        }

        /// <summary>
        /// 增加快照
        /// </summary>
        /// <param name="flawSnap"></param>
        public void AddFlawSnap(MFlawSnapView flawSnap)
        {
            AllFlaws.Add(flawSnap);
            // After the Add the list holds at least one item, so indexing the last one is valid.
            Flaws.ScrollIntoView(Flaws.Items[Flaws.Items.Count - 1]);
        }

        /// <summary>
        /// 清零
        /// </summary>
        public void Zero()
        {
            // The selection is cleared with the items so that a click after Zero is not compared
            // against a tile that is no longer shown.
            _selectedPanel = null;
            AllFlaws.Clear();
        }

        /// <summary>
        /// 选中一个缺陷小框框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Snap_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try 
            {
                //被点击的小框框
                var _snap_panel = sender as Canvas;
                //查找到这个小框框代表的缺陷信息
                MFlawSnapView _flaw = null;
                // The loop does not break, so with duplicate Ids the last match wins. If nothing
                // matches, _flaw stays null.
                foreach (var _flaw_one in AllFlaws)
                {
                    //此处通过ID 跳转
                    if (_flaw_one.Id.Equals((string)_snap_panel.Tag))
                    {
                        _flaw = _flaw_one;
                    }
                }

                //有已经被选中的
                if (_selectedPanel != null)
                {
                    //已被选中的与这个一样
                    if (_selectedPanel.Equals(_snap_panel))
                    {
                        //打开实际图像界面 有且只有一个
                        var _view = FlawView.GetInstance(_flaw.SnapInfo.Clone(), _flaw.FlawName);
                        // The window is maximised, kept topmost and focused before Show, so it
                        // opens above the main window.
                        _view.WindowState = WindowState.Maximized;
                        _view.Topmost = true;
                        _view.Focus();
                        _view.Show();
                        //不需要切换图标
                        return;
                    }
                    else//切换背景
                    {
                        // The previously selected tile gets its unselected background back before
                        // the new tile is marked.
                        _selectedPanel.Background = new ImageBrush() { ImageSource = _unSelectedInfo };
                    }
                }

                //更换背景
                _snap_panel.Background = new ImageBrush() { ImageSource = _isSelectedInfo };
                //赋值
                _selectedPanel = _snap_panel;
            }
            catch (Exception ex)
            {
                // A failure here, such as an unmatched Id, is logged, and the selection stays as
                // it was.
                LogisTrac.WriteLog(string.Format("Snap_MouseDown:{0}", ex.Message));
            }
        }
    }
}
