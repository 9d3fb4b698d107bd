/*
 * A marker for one flaw snapshot, placed on a Canvas. When selected it grows and swaps its image,
 * while staying centred on the same point. The constructor that takes an MFlawSnapView stores it
 * for FlawInfo and loads the selected and unselected images. The parameterless constructor loads
 * no images.
 */
using MIVARA.Spin.ViewModle.Flaw;
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace MIVARA.Spin.View.MainWindowControls
{
    /// <summary>
    /// UCFlawArm.xaml 的交互逻辑
    /// </summary>
    public partial class UCFlawArm : UserControl
    {
        /// <summary>
        /// 临时变量 已选中
        /// </summary>
        private BitmapImage _isSelectedInfo;

        /// <summary>
        /// 施加临时变量 未选中
        /// </summary>
        private BitmapImage _unSelectedInfo;

        /// <summary>
        /// 缺陷信息
        /// </summary>
        private MFlawSnapView _flaw;

        /// <summary>
        /// 实例
        /// </summary>
        public UCFlawArm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 缺陷信息
        /// </summary>
        public MFlawSnapView FlawInfo { get { return _flaw; } }

        /// <summary>
        /// 实例
        /// </summary>
        /// <param name="flaw"></param>
        public UCFlawArm(MFlawSnapView flaw)
        {
            InitializeComponent();
            // This is the only place _flaw is set, so FlawInfo is null for instances made with the
            // parameterless constructor.
            _flaw = flaw;
            //初始化图片信息
            _isSelectedInfo = new BitmapImage(new Uri("pack://application:,,,/MIVARA.Spin.View;component/images/图层9拷贝2.png"));
            _unSelectedInfo = new BitmapImage(new Uri("pack://application:,,,/MIVARA.Spin.View;component/images/图层9拷贝.png"));
        }


        /// <summary>
        /// 是不是被选中
        /// </summary>
        private bool _isSelected = false;
        /// <summary>
        /// 是不是被选中
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            // Returning on an unchanged value keeps the resize one-to-one with real changes.
            // Without it, setting true twice would grow the marker twice.
            set
            {
                //一样，返回
                if (_isSelected == value)
                    return;
                //赋值
                _isSelected = value;
                //原始位置
                double _left = Canvas.GetLeft(this);
                // Width, Height, Left and Top must be set explicitly. Unset values are NaN, and
                // the arithmetic below would keep them NaN.
                double _top = Canvas.GetTop(this);
                //选中了
                if (_isSelected)
                {
                    //增加大小
                    this.Width += 10;
                    // Growing by 10 and shifting by 5 keeps the centre fixed. For example, 20x20
                    // at (100,100) becomes 30x30 at (95,95), and both have their centre at
                    // (110,110).
                    this.Height += 10;
                    //更换图片
                    Flaw.Source = _isSelectedInfo;
                    //原始位置偏移
                    Canvas.SetLeft(this, _left - 5);
                    Canvas.SetTop(this, _top - 5);
                }
                else
                {
                    //减少大小
                    this.Width -= 10;
                    // This exactly reverses the selected branch, so alternating true and false
                    // returns to the original size and position.
                    this.Height -= 10;
                    //更换图片
                    Flaw.Source = _unSelectedInfo;
                    //原始位置偏移
                    Canvas.SetLeft(this, _left + 5);
                    Canvas.SetTop(this, _top + 5);
                }
            }
        }
    }
}
