using System;
using SelroLia.Dialogs;
using SelroLia.Model;
using SelroLia.Model.Units.StandardUnits;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Контрол для группы "Точность профиля".
    /// </summary>
    class GearPrecisionGroup : FrameControl
    {
        /// <summary>
        /// Определяет, с какой точностью строить сплайн для эвольвенты применительно к шестерне.
        /// </summary>
        public SliderControl EvolventAccuracy { get; private set; }
        /// <summary>
        /// Определяет, с какой точностью строить сплайн для трохоиды применительно к шестерне.
        /// </summary>
        public SliderControl ThrohoidAccuracy { get; private set; }

        /// <summary>
        /// Определяет, по какой степени строить сплайн для эвольвенты применительно к шестерне.
        /// </summary>
        public NumericInputControl EvolventDegree { get; private set; }
        /// <summary>
        /// Определяет, по какой степени строить сплайн для трохоиды применительно к шестерне.
        /// </summary>
        public NumericInputControl ThrohoidDegree { get; private set; }

        /// <summary>
        /// Both sliders take whole values from 5 to 50 and start at 30. Degrees are integers of at
        /// least 1, with no upper limit and no default set here.
        /// </summary>
        public GearPrecisionGroup()
        {
            EvolventAccuracy = new SliderControl
            {
                Label = Properties.Resources.IDS_AccuracyEvolvent,
                Range = new Range(5, 50),
                Step = 1,
                Value = 30
            };
            Add(EvolventAccuracy);
            EvolventDegree = new NumericInputControl
            {
                Label = Properties.Resources.IDS_DegreeEvolvent,
                Range = new Range(1, Range.AnyRealValue.Max),
                IsIntegral = true,
                HasUpDown = true,
            };
            Add(EvolventDegree);

            ThrohoidAccuracy = new SliderControl
            {
                Label = Properties.Resources.IDS_AccuracyThrohoid,
                Range = new Range(5, 50),
                Step = 1,
                Value = 30
            };
            Add(ThrohoidAccuracy);
            ThrohoidDegree = new NumericInputControl
            {
                Label = Properties.Resources.IDS_DegreeThrohoid,
                Range = new Range(1, Range.AnyRealValue.Max),
                IsIntegral = true,
                HasUpDown = true,
            };
            Add(ThrohoidDegree);
        }

        /// <summary>
        /// Copies the stored values into the controls; it does not check them against the control
        /// ranges.
        /// </summary>
        internal void LoadData(GearPrecisionParameters data)
        {
            EvolventAccuracy.Value = data.Evolvent.PointsCount;
            EvolventDegree.Value = data.Evolvent.Degree;
            ThrohoidAccuracy.Value = data.Throhoid.PointsCount;
            ThrohoidDegree.Value = data.Throhoid.Degree;
        }

        /// <summary>
        /// Control values are doubles, so they are rounded to the nearest integer before saving;
        /// for example, 29.6 is saved as 30.
        /// </summary>
        internal void SaveFromControls(GearPrecisionParameters data)
        {
            data.Evolvent.PointsCount = (int)Math.Round(EvolventAccuracy.Value);
            data.Evolvent.Degree = (int)Math.Round(EvolventDegree.Value);
            data.Throhoid.PointsCount = (int)Math.Round(ThrohoidAccuracy.Value);
            data.Throhoid.Degree = (int)Math.Round(ThrohoidDegree.Value);
        }
    }
}
