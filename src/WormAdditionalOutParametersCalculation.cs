using System.Windows.Controls;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс, содержащий выходные параметры для дополнительного вывода данных по ГОСТу
    /// </summary>
    internal class WormAdditionalOutParametersCalculation
    {
        /// <summary>
        /// Контрольные параметры, такие как хорда, постоянный размер и диаметр охвата
        /// </summary>
        public WormAdditionalOutParametersCalculation.StandardControllParametersDin StandardControllDin
        {
            // Created eagerly, so a new instance always carries a control-parameter group.
            get;
            set;
        } = new WormAdditionalOutParametersCalculation.StandardControllParametersDin();

        /// <summary>
        /// Класс, содержащий контрольные параметры, такие как хорда постоянный размер и диаметр охвата по ГОСТу
        /// </summary>
        internal class StandardControllParametersDin
        {
            /// <summary>
            /// Выходной параметр, обозначающий постоянную хорду зуба червяка
            /// </summary>
            public WormDoublePair Chord
            {
                // The worm value goes in Worm and the wheel value in Wheel. Each half has its own
                // validity flag below.
                get;
                set;
            } = new WormDoublePair();
            /// <summary>
            /// Выходной параметр, обозначающий общую нормаль зубьев червячного колеса
            /// </summary>
            public double GeneralNormalWheel
            {
                get;
                set;
            }
            /// <summary>
            /// Выходной параметр, обозначающий диаметр охвата для wи2 зубьев колеса
            /// </summary>
            public WormDoublePair RollCenterDiameter
            {
                // A worm/wheel pair, checked by the two roll flags below.
                get;
                set;
            } = new WormDoublePair();
            /// <summary>
            /// Выходной параметр, обозначающий диаметр охвата
            /// </summary>
            public double MeasureDiameterGeneralNormalWheel
            {
                get;
                set;
            }
            /// <summary>
            /// Выходной параметр, описывающий измеренный при помощи постоянной хорды диаметр червяка, в мм
            /// </summary>
            public WormDoublePair MeasureDiameterByRoll
            {
                get;
                set;
            } = new WormDoublePair();
            /// <summary>
            /// True, когда значение константа размера червяка выше нуля и не NaN
            /// </summary>
            public bool WormChordIsCorrect
            {
                // A stored flag that starts as false. Nothing in this class sets it from the
                // values, so readers should check it before trusting the matching value.
                get;
                set;
            }
            /// <summary>
            /// True, когда значение константа размера червячного колеса выше нуля и не NaN
            /// </summary>
            public bool WheelChordIsCorrect
            {
                get;
                set;
            }
            /// <summary>
            /// True, когда значение M червяка выше нуля и не NaN
            /// </summary>
            public bool WormRusultRollIsCorrect
            {
                // Also defaults to false until the producer assigns it.
                get;
                set;
            }
            /// <summary>
            /// True, когда значение M червячного колеса выше нуля и не NaN
            /// </summary>
            public bool WheelRusultRollIsCorrect
            {
                get;
                set;
            }
            /// <summary>
            /// True, когда значение общей нормали червячного колеса выше нуля и не NaN. En
            /// </summary>
            public bool WheelGeneralNormalIsCorrect
            {
                get;
                set;
            }
        }
    }
}
