/*
 * One-way WPF value converter that turns calculation-standard enum values into display text.
 * Contour standards go through GetDescription, and module and control standards map to resource
 * strings. Any other type, and any member without a mapping, falls back to its ToString text.
 * Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace SelroLia.Gears.Plugin.Interface
{
   public class CustomEnumConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ContourStandard)
            {
               var contur = (ContourStandard)value;
               return contur.GetDescription();
            }
           else if (value is ModuleStandard)
            {
                var module = (ModuleStandard)value;
                switch (module)
                {
                    case ModuleStandard.Gost9563_60:
                        return Properties.Resources.IDS_ContourModuleStandardName;
                    case ModuleStandard.ISO54_96:
                        return Properties.Resources.IDS_IsoModuleStandardName;
                    case ModuleStandard.DIN780:
                        return Properties.Resources.IDS_DinModuleStandardName;
                    default:
                        // A module value outside the three named members leaves the switch and
                        // drops to the ToString fallback below.
                        break;
                }
            }
            else if (value is ControlStandard)
            {
                var control = (ControlStandard)value;
                // ControlStandard.Nothing has no case here, so it reaches the fallback and shows
                // as the text "Nothing".
                switch (control)
                {
                    case ControlStandard.Gost16532:
                        return Properties.Resources.IDS_Gost16532;
                    case ControlStandard.Gost19274:
                        return Properties.Resources.IDS_Gost19274;
                    case ControlStandard.DinIso21771:
                        return Properties.Resources.IDS_DinIso21771;
                    case ControlStandard.NumericalComputation:
                        return  Properties.Resources.IDS_NumericalComputation;
                }
            }

            // This line is reached for values of other types and for unmapped members, giving the
            // member name or the value's own text.
            return value.ToString();
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings can use this converter, because any write-back throws.
            throw new NotSupportedException();
        }
    }
}
