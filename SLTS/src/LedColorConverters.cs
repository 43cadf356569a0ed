/*
 * Turns status flags into the colour codes of the round and square lamps (ucRoundLED.ledColor):
 * 0 red, 1 black, 2 green, in the order of the lamps' enumColor. Both conversions work one way only.
 */
using System;
using System.Windows.Data;

namespace ATSCL
{
    /// <summary>
    /// Two flags, an enable flag first and a lock flag second (FSEN and FSLK, BTEN and BTLK): a lamp
    /// that is not enabled is black, an enabled lamp is green while locked and red otherwise. A value
    /// that is not a bool, such as an unresolved binding, counts as false.
    /// </summary>
    public class BoolBooltoLedColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool bEnable = values.Length > 0 && values[0] is bool && (bool)values[0];
            bool bLock = values.Length > 1 && values[1] is bool && (bool)values[1];

            if (!bEnable)
                return 1;
            return bLock ? 2 : 0;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// One alarm flag (BTLS): true gives red, false gives the colour code passed as the parameter,
    /// or black when there is none, so the LOSS lamp (parameter 2) is green while nothing is lost.
    /// </summary>
    public class BooltoLedColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool && (bool)value)
                return 0;
            return parameter == null ? 1 : System.Convert.ToInt32(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
