/*
 * Turns any bound value into its string form followed by a percent sign, so 42 becomes "42%".
 * Converting back throws NotImplementedException.
 */
using System;
using System.Windows.Data;

namespace MIVARA.Spin.View.ProgressBar
{
    public class ProgressBarValueTextFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Format("{0}%", value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
