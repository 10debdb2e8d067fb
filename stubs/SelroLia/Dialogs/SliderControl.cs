// Stand-in for the SelroLia CAD host API (not the real host): a slider over a range.

using System;

namespace SelroLia.Dialogs
{
    /// <summary>
    /// Ползунок. Установка <see cref="Value"/> показывает значение в <see cref="LinkedInputControl"/>.
    /// </summary>
    public class SliderControl : BaseControl
    {
        private double value;

        public Range Range { get; set; }

        public int Step { get; set; }

        public NumericInputControl LinkedInputControl { get; set; }

        public double Value
        {
            get => value;
            set
            {
                if (this.value.Equals(value))
                    return;
                this.value = value;
                if (LinkedInputControl != null)
                {
                    using (LinkedInputControl.SuppressEvents())
                        LinkedInputControl.Value = value;
                }
            }
        }
    }
}
