using System.Windows.Controls;

namespace MIVARA.Spin.View.MainWindowControls
{
    /// <summary>
    /// UserControlReal.xaml 的交互逻辑
    /// </summary>
    public partial class UserControlReal : UserControl
    {
        /// <summary>
        /// Layout comes only from the paired XAML, which is currently empty, so this control
        /// renders nothing.
        /// </summary>
        public UserControlReal()
        {
            InitializeComponent();
        }
    }
}
