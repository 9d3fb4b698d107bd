/*
 * A window whose code only loads the layout defined in its XAML.
 */
using System.Windows;

namespace MIVARA.Spin.View.ProgressBar
{
    /// <summary>
    /// ProgressBar.xaml 的交互逻辑
    /// </summary>
    public partial class ProgressBar : Window
    {
        public ProgressBar()
        {
            InitializeComponent();
        }
    }
}
