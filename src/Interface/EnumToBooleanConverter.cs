/*
 * Binds an enum property to radio-button style booleans by comparing the bound value with the
 * converter parameter.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace SelroLia.Gears.Plugin.Interface
{
    public class EnumToBooleanConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            return value?.Equals(parameter);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Unchecking returns Binding.DoNothing, so the source keeps its value; only a true
            // check writes the parameter back.
            if (value == null || !value.Equals(true))
                return Binding.DoNothing;
            return parameter;
        }
    }
}
