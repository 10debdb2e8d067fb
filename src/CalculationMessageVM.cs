/*
 * Wraps a calculation result message for display, showing a green check icon for normal results
 * and a red warning icon for warnings.
 */
using System;
using System.Windows.Media;

namespace SelroLia.Gears.Plugin
{
    public class CalculationMessageVM
    {
        public String Message { get; set; }
        public ImageSource Icon { get; set; }
        public Brush Color { get; set; }

        /// <summary>
        /// Both icons are loaded once and shared by every instance.
        /// </summary>
        private static ImageSource _ok = Utils.LoadImageSource("check");
        private static ImageSource _warning = Utils.LoadImageSource("warning");

        public CalculationMessageVM(ResultMessage result)
        {
            Message = result.Message;
            if (result.isWarning)
            {
                Icon = _warning;
                Color = Brushes.Red;
            }
            else
            {   
                Icon = _ok;
                Color = Brushes.Green;
            }
        }
    }
}
