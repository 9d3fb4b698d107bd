/*
 * Exposes the stack element as a StackPanel property; SquareBoxUtils reads its first three child
 * panels to rebuild a defect's hole, size and attribute text.
 */
using System.Windows.Controls;

namespace MIVARA.Spin.View.SquareBox
{
    /// <summary>
    /// UserControl1.xaml 的交互逻辑
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            InitializeComponent();
        }

        public StackPanel StackPanel
        {
            get { return stack; }
            set { stack = value; }
        }
    }
}
