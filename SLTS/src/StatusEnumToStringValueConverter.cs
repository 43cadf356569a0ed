/*
 * Turns a numeric status code into its status name for display; the conversion works one way only.
 */
using System;
using System.Windows.Data;


namespace SLTS
{
    public class StatusEnumToStringValueConverter : IValueConverter
    {
        private enum Status
        {
            Init, HW_Err, Ok, Idle, Transmitting, Receiving
        }
        /// <summary>
        /// The value must be a boxed double, and its fraction is dropped, so 2.0 and 2.7 both give
        /// "Ok". A code outside 0 to 5, such as 7, comes back as "7".
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((Status)((double)value)).ToString();
        }
        
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
