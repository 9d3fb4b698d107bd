/*
 * Formats a bound double with the "N" format, which adds group separators and uses the current
 * thread culture rather than the culture argument; converting back throws.
 */
using System;
using System.Windows.Data;

namespace MIVARA.Spin.View.MainWindowControls
{
    public class DoubleToStringConverter : IValueConverter
    {
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((Double)value).ToString("N");
        }
    }
}
