/*
 * Has no code behaviour of its own; what it shows comes from its XAML.
 */
using System.Windows.Controls;

namespace MIVARA.Spin.View.MainWindowControls
{
    /// <summary>
    /// UserControlEmpty.xaml 的交互逻辑
    /// </summary>
    public partial class UserControlEmpty : UserControl
    {
        public UserControlEmpty()
        {
            InitializeComponent();
        }
    }
}
