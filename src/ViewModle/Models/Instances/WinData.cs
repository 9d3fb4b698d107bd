/*
 * Holds one integer as a bindable value; each set of runtimes raises PropertyChanged with that
 * name, even for an unchanged value, so bound text refreshes.
 */
using System.ComponentModel;

namespace MIVARA.Spin.ViewModle.Models.Instances
{
    /// <summary>
    /// 标尺刻度的数值，刻度的文字绑定 runtimes
    /// </summary>
    public class WinData : INotifyPropertyChanged
    {
        private int _runtimes;
        public event PropertyChangedEventHandler PropertyChanged;
        public int runtimes
        {
            get { return _runtimes; }
            set
            {
                _runtimes = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(runtimes)));
            }
        }
    }
}
