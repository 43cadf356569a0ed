/*
 * Shows a 0/1 setting on a control of the other kind: a flag as the index of a two-entry list
 * (cmbAMPol: INV, NORM), or a 0/1 code as a toggle's check mark. The conversion works one way only.
 */
using System;
using System.Windows.Data;

namespace SLTS
{
    public class BoolIndexConverter : IValueConverter
    {
        /// <summary>
        /// For an int target, true gives 1 and false 0, and a number passes through; for any other
        /// target, such as IsChecked, a non-zero number or true gives true.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType == typeof(int))
                return System.Convert.ToInt32(value);
            return System.Convert.ToInt32(value) != 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
