using MIVARA.Spin.ViewModle.Models.Instances;
using System.Windows.Controls;

namespace MIVARA.Spin.View.MainWindowControls
{
    /// <summary>
    /// UserControl1.xaml 的交互逻辑
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            InitializeComponent();
            // Binds textData to the WinData object made at construction; assigning LabelText later
            // does not rebind it.
            textData.DataContext = LabelText;
        }
        private WinData _labelText = new WinData();
    

        public WinData LabelText
        {
            get { return _labelText; }
            set { _labelText = value; }
        }
    }
}
