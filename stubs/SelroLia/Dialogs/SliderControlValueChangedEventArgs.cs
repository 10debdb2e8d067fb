// Stand-in for the SelroLia CAD host API (not the real host): a slider's value changed.

namespace SelroLia.Dialogs
{
    public class SliderControlValueChangedEventArgs : BaseEventArgs
    {
        public SliderControlValueChangedEventArgs(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }
}
