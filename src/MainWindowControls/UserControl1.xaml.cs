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
            // Binds textData to the WinData object made at construction; assigning LableText later
            // does not rebind it.
            textData.DataContext = LableText;
        }
        private WinData _lableText = new WinData();
    

        public WinData LableText
        {
            get { return _lableText; }
            set { _lableText = value; }
        }
    }
}
