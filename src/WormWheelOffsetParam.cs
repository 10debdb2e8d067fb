namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Формирует при обращении. Только в расчете нулевого смещения!
    /// Задает все необходимые параметры, чтобы было возможно расчитать температурный зазор по смещениям.
    /// </summary>
    internal class WormWheelOffsetParam
    {
        /// <summary>
        /// True - если нужно выполнить расчет температурного зазора, для исходного червяка по смещениям
        /// </summary>
        public bool ForNonZeroOffsetCalculation
        {
            get;
            set;
        }
        /// <summary>
        /// Текущее значение осевого температурного зазора для исходного червяка, для выполнения поиска смещения.
        /// </summary>
        public double Emx1WithOffsetValue
        {
            get;
            set;
        }
        /// <summary>
        /// Текущее значение торцевого температурного зазора для исходного червяка, для выполнения поиска смещения.
        /// </summary>
        public double Em2WithOffsetValue
        {
            get;
            set;
        }
        /// <summary>
        /// Текущее значение сдвига.
        /// </summary>
        public double OffsetValue
        {
            get;
            set;
        }
        /// <summary>
        /// Класс объединяющий модельные данные исходного червяка.
        /// </summary>
        public WormTypeModelData TypeModelDataByWormCutter
        {
            get;
            set;
        } = new WormTypeModelData();
        /// <summary>
        /// Класс объединяющий стандартные геометрические параметры исходного червяка.
        /// </summary>
        public WormStandardGeometricalParameters GeomParamByWormCutter
        {
            get;
            set;
        } = new WormStandardGeometricalParameters();

        /// <summary>
        /// Thickness and offset values come from geomParam, while the cutter data comes from the
        /// base arguments. The two sources may therefore differ.
        /// </summary>
        public WormWheelOffsetParam(WormStandardGeometricalParameters geomParam, WormTypeModelData baseTypeModelData,
            WormStandardGeometricalParameters baseGeomParam)
        {
            // The object starts in zero-offset mode, so callers switch the flag on themselves.
            ForNonZeroOffsetCalculation = false;
            // Seeds the search with the reference widths. DifferentForCalcThickness overwrites the
            // axial value on every trial.
            Emx1WithOffsetValue = geomParam.Thickness.ReferenceAxialSpaceWidth_emx1;
            Em2WithOffsetValue = geomParam.Thickness.ReferenceTransverseSpaceWidth_em2;
            // Offset = axial module * wheel shift coefficient. For example, 4 * 0.25 = 1.0.
            OffsetValue = geomParam.Module.AxialModule_mx1 * geomParam.Thickness.ProfileShiftCoefficientWheel_x2;

            // Replaces the instances built by the property initializers with the results of Clone
            // on the base objects.
            TypeModelDataByWormCutter = (WormTypeModelData)baseTypeModelData.Clone();
            GeomParamByWormCutter = (WormStandardGeometricalParameters)baseGeomParam.Clone();
        }

    }

}
