/*
 * Shifts a bound double down by 25, so 100 becomes 75. Converting back always returns 0, whatever
 * the input.
 */
using System;
using System.Windows.Data;

namespace MIVARA.Spin.View.ProgressBar
{
    public class ProgressBarValueLocationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (double)value - 25d;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return 0;
        }
    }
}
