/*
 * Exposes the stackPanel element as a read-write property; SquareBoxUtils reads this panel's
 * children by position.
 */
using System.Windows.Controls;
namespace MIVARA.Spin.View.SquareBox
{
    public partial class UserControOne : UserControl
    {
        public UserControOne()
        {
            InitializeComponent();
        }
        public StackPanel StackPanel
        {
            get { return stackPanel; }
            set { stackPanel = value; }
        }
    }
}
