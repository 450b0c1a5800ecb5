/*
 * Flips a boolean in both directions, so a two-way binding can show the opposite of a flag; a
 * non-bool value throws on the cast.
 */
using System;
using System.Globalization;

namespace IxdaNia.Converters
{
    public class NegateBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
