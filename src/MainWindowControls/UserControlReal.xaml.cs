using System.Windows.Controls;

namespace MIVARA.Spin.View.MainWindowControls
{
    /// <summary>
    /// UserControlReal.xaml 的交互逻辑
    /// </summary>
    public partial class UserControlReal : UserControl
    {
        /// <summary>
        /// Layout comes only from the paired XAML: a filled 24x24 marker of a real defect.
        /// </summary>
        public UserControlReal()
        {
            InitializeComponent();
        }
    }
}
