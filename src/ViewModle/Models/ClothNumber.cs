/*
 * Holds a cloth number as a bindable value: each set of clothNum raises PropertyChanged with that
 * name, even when the value is unchanged, so bound text refreshes.
 */
using System.ComponentModel;

namespace MIVARA.Spin.ViewModle.Models
{
    /// <summary>
    /// 布匹编号，虚拟键盘的输入框绑定 clothNum
    /// </summary>
    public class ClothNumber : INotifyPropertyChanged
    {
        private string _clothNum;
        public event PropertyChangedEventHandler PropertyChanged;
        public string clothNum
        {
            get { return _clothNum; }
            set
            {
                _clothNum = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(clothNum)));
            }
        }
    }
}
