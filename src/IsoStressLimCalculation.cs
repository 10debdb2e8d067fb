namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Предел выносливости (σHlim или σFlim) по линии ISO 6336-5.
    /// </summary>
    internal class IsoStressLimCalculation
    {
        /// <summary>
        /// Предел выносливости, МПа.
        /// </summary>
        public double SigmaHFlim { get; private set; }

        /// <summary>
        /// Вычисляет предел выносливости по линии таблицы. Твердость, заданная пользователем (checkHardness),
        /// переводится в единицы линии; твердость ограничивается диапазоном линии.
        /// </summary>
        public IsoStressLimCalculation CalculateSigmaHFlim(IsoSigmaLimTableParameters tableParameters, StandardValuesLoader standardValuesLoader,
            bool checkHardness, TypeHardnessUnit hardnessUnit, double nominalHardness)
        {
            double hardness = nominalHardness;
            // If checkHardness is false, or the units already match, nominalHardness is taken as
            // already in the line's units.
            if (checkHardness && hardnessUnit != tableParameters.TypeHardnessUnit)
            {
                hardness = HardnessConversion.Calculate(nominalHardness, hardnessUnit, tableParameters.TypeHardnessUnit, standardValuesLoader);
            }

            // Clamping is skipped when the range is empty, for example when both bounds are 0 for
            // a material without a line.
            if (tableParameters.HardnessMax > tableParameters.HardnessMin)
            {
                hardness = System.Math.Min(System.Math.Max(hardness, tableParameters.HardnessMin), tableParameters.HardnessMax);
            }

            // For example, A = 0.4, B = 200 and hardness 300 give 320 MPa. With A = B = 0 the
            // result is 0.
            SigmaHFlim = tableParameters.A * hardness + tableParameters.B;

            return this;
        }
    }
}
