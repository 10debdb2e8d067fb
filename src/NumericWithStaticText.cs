/*
 * Groups a caption and a numeric input so a caller can hide or show both at once; both properties
 * must be set before Hide or Show is called.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
    internal class NumericWithStaticText
    {
        public StaticTextControl Text { get; set; }

        public NumericInputControl NumericControl { get; set; }

        internal void Hide()
        {
            Text.IsVisible = false;
            NumericControl.IsVisible = false;
        }

        internal void Show()
        {
            Text.IsVisible = true;
            NumericControl.IsVisible = true;
        }
    }
}
