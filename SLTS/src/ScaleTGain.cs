/*
 * Converts a raw gain between the 0 to 255 scale and a percentage for display, and back again.
 */
using System;
using System.Windows.Data;

namespace SLTS
{
    public class ScaleTGain : IValueConverter
    {
        public object Convert(object value,
           System.Type targetType,
           object parameter,
           System.Globalization.CultureInfo culture)
        {
            // A value that is not a boxed double, such as a boxed int, fails the cast and converts
            // as 0. A value of 255 gives 100, and 128 gives about 50.2.
            double output = 0;

            try
            {
                output = (double)value;
            }
            catch
            {

            }

            output = (output / 255) * 100;

            return output;
        }

        public object ConvertBack(object value,
            System.Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            double output = 0;

            double.TryParse(value.ToString(), out output);

            // Text such as "50" gives 127.5, which is truncated to 127. Unparsable text gives 0.
            output = (output / 100) * 255;

            return (int)output;
        }
    }
}
