/*
 * Keeps the main worm gear dimensions and ratios together with the input-mode enums that decide
 * which of them the user sets. The mode checks report, for the chosen standard and input type,
 * whether a field is user-controlled. LoadIntermediate writes computed values only into fields
 * that those checks, or a UseValue flag, leave derived. LoadBindingInfo fills the center distance
 * from binding geometry in the ByBoth case that LoadIntermediate skips. Assign copies just the
 * mode selections and flags.
 */
using SelroLia.Model.Features;
using SelroLia.Model.Serialization;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm
{
    public class MainParamsInput
    {
        #region Properties

        /// <summary>Определяет какие поля основных параметров червяка и колеса редактируемые</summary>
        public WormRatioInputType WormRatioInputType { get; set; }

        public bool IsUserRatio { get; set; }

        /// <summary>Определяет какой параметр выбран для редактирования (Число зубьев колеса или Число зубьев червяка)</summary>
        public WormRatioToothSelectedModel RatioToothSelectedModel { get; set; }

        /// <summary>Способ ввода основных параметров червяка</summary>
        public BasicRelativeParametersInputType InputType { get; set; }

        /// <summary>Способ ввода основных параметров червяка GOST</summary>
        public BasicRelativeParametersInputTypeGost InputTypeGost { get; set; }

        /// <summary>Передаточное число</summary>
        public DoubleParameter Ratio { get; set; } = new DoubleParameter(9);

        /// <summary>Число витков червяка</summary>
        public IntParameter WormTeethNumber { get; set; } = new IntParameter(2);

        /// <summary>Число зубьев колеса</summary>
        public IntParameter WheelTeethNumber { get; set; } = new IntParameter(41);

        /// <summary>Заданное ли межосевое расстояние?</summary>
        public bool IsUserCenterDistance { get; set; }

        /// <summary>Межосевое расстояние</summary>
        public DoubleUnitParameter CenterDistance { get; set; } = new DoubleUnitParameter(100, StandardUnits.Length.Millimeter);

        /// <summary>Задано ли ручное указание коэффициента смещения колеса</summary>
        internal bool IsWheelProfileShiftCoefficientManual => InputType == BasicRelativeParametersInputType.ByCentereDistanceAndShift || InputType == BasicRelativeParametersInputType.ByReferenceLeadAngleAndShift || InputType == BasicRelativeParametersInputType.ByReferenceDiameterAndShift;

        /// <summary>Коэф смещения колеса</summary>
        public DoubleParameter WheelProfileShiftCoefficient { get; set; } = new DoubleParameter(0);

        /// <summary>Коэф смещения колеса ГОСТ</summary>
        public DoubleParameter GostProfileShiftCoefficient { get; set; } = new DoubleParameter(0);

        /// <summary>Задан ли ручное указание диаметра начального цилиндра червяка?</summary>
        internal bool IsWormReferenceDiameterManual => InputType == BasicRelativeParametersInputType.ByReferenceDiameterAndShift || InputType == BasicRelativeParametersInputType.ByCentereDistanceAndReferenceDiameter;

        /// <summary>Диаметр начального цилиндра червяка</summary>
        public DoubleUnitParameter ReferenceDiameter { get; set; } = new DoubleUnitParameter(20, StandardUnits.Length.Millimeter);

        /// <summary>Диаметрвой коэф. червяка</summary>
        public DoubleParameter DiameterQuotient { get; set; } = new DoubleParameter(9);

        /// <summary>Определение диаметрального коэффициента червяка вручную</summary>
        public bool IsUserDiameterQuotient { get; set; }

        /// <summary>угол подъема начального цилиндра</summary>
        public DoubleUnitParameter ReferenceLeadAngle { get; set; } = new DoubleUnitParameter(0, StandardUnits.Angle.Degree);

        /// <summary>Наклон линии витков червяка</summary>
        public WormLeadAngleTilt LeadAngleTilt { get; set; }

        /// <summary>Активно ли поле передаточного числа </summary>
        internal bool IsRatioEnabled => WormRatioInputType == WormRatioInputType.Ratio;
        #endregion //Properties

        #region Methods

        /// <summary>
        /// Outside GOST 19650 this always returns true, so LoadIntermediate never overwrites
        /// GostProfileShiftCoefficient for other standards. Under GOST the coefficient is user-set
        /// only with the ByShiftAndDiametersKoeff input type.
        /// </summary>
        internal bool IsGostProfileShiftCoefficientManual(WormGearInput input)
        {
            if (input.GeometryInput.WormCalcStandard != WormCalcStandard.Gost19650)
                return true;
            else
                return InputTypeGost == BasicRelativeParametersInputTypeGost.ByShiftAndDiametersKoeff;
        }

        /// <summary>
        /// A binding on both worm and wheel disables the field whatever the input type. Otherwise,
        /// GOST 19650 enables it only for ByCenterDistanceAndDiametersCoeff, and the other
        /// standards enable it for the two input types that start from center distance.
        /// </summary>
        internal bool IsCenterDistanceEnabled(WormGearPair wormGear)
        {
            if (wormGear.WormBinding.HasValue() && wormGear.WheelBinding.HasValue())
                return false;

            if (wormGear.Input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
                return InputTypeGost == BasicRelativeParametersInputTypeGost.ByCenterDistanceAndDiametersCoeff;
            else
                return InputType == BasicRelativeParametersInputType.ByCentereDistanceAndShift || InputType == BasicRelativeParametersInputType.ByCentereDistanceAndReferenceDiameter;
        }

        /// <summary>
        /// Under GOST 19650 the lead angle is never user-set, so LoadIntermediate always replaces
        /// it with the computed value there.
        /// </summary>
        internal bool IsWormReferenceLeadAngleManual(WormGearInput input)
        {
            if (input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650)
                return false;
            else
                return InputType == BasicRelativeParametersInputType.ByReferenceLeadAngleAndShift;
        }

        /// <summary>Длина выступов червяка, измеряемая вдоль его оси</summary>
        public DoubleDefaultUnitParameter WormDepth { get; set; } = new DoubleDefaultUnitParameter(25, StandardUnits.Length.Millimeter);

        /// <summary>Ширина колеса</summary>
        public DoubleDefaultUnitParameter WheelDepth { get; set; } = new DoubleDefaultUnitParameter(25, StandardUnits.Length.Millimeter);

        /// <summary>Боковой зазор в передаче</summary>
        public DoubleUnitParameter AxialBacklash { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);

        /// <summary>
        /// Writes computed values into the fields the current modes treat as derived and leaves
        /// user-controlled ones alone. computedWormData and its WormGearData are dereferenced
        /// directly, so both must be non-null. WormGearInput.LoadIntermediate checks this before
        /// calling.
        /// </summary>
        internal void LoadIntermediate(ComputedWormData computedWormData, WormGearPair gearPair)
        {
            WormGearData data = computedWormData.WormGearData;

            // IsRatioEnabled and the test below are the same condition, so each call refreshes
            // either the ratio or one teeth number, never both.
            if (!IsRatioEnabled)
                Ratio.Set(data.WormStandardGeometricalParameters.GearRatio_u);

            if (WormRatioInputType == WormRatioInputType.Ratio)
            {
                WormDoublePair teethNumber = data.WormStandardGeometricalParameters.TeethNumber_z;

                // Only the teeth number of the model selected in RatioToothSelectedModel is
                // replaced. Math.Round rounds half to even, so a computed 40.5 becomes 40 and 40.6
                // becomes 41 before the int cast.
                if (RatioToothSelectedModel == WormRatioToothSelectedModel.Wheel)
                    WheelTeethNumber.Set((int)System.Math.Round(teethNumber.Wheel));
                else
                    WormTeethNumber.Set((int)System.Math.Round(teethNumber.Worm));
            }

            // With ByBoth binding, LoadBindingInfo supplies the center distance, so it is not
            // written here and the bound value is kept.
            bool isBindByBoth = computedWormData.BindingInfo.BindingType == WormBindingGeometry.BindingType.ByBoth;
            if (!IsCenterDistanceEnabled(gearPair) && !isBindByBoth)
                CenterDistance.Set(data.WormStandardGeometricalParameters.CentreDistance_a);

            // IsWheelProfileShiftCoefficientManual is true only for the three input types it
            // lists. With any other type, the computed x2 replaces the stored coefficient.
            if (!IsWheelProfileShiftCoefficientManual)
                WheelProfileShiftCoefficient.Set(data.WormStandardGeometricalParameters.Thickness.ProfileShiftCoefficientWheel_x2);

            // Takes the worm's shift coefficient, ProfileShiftCoefficientWorm_x, through its Value
            // member, not the wheel's x2 used above.
            if (!IsGostProfileShiftCoefficientManual(gearPair.Input))
                GostProfileShiftCoefficient.Set(data.WormStandardGeometricalParameters.Thickness.ProfileShiftCoefficientWorm_x.Value);

            // The reference diameter stays user-set only for ByReferenceDiameterAndShift and
            // ByCentereDistanceAndReferenceDiameter. Otherwise the computed worm dm is written.
            if (!IsWormReferenceDiameterManual)
                ReferenceDiameter.Set(data.WormStandardGeometricalParameters.DiameterAndRadius.ReferenceDiameter_dm.Worm);

            if (!IsWormReferenceLeadAngleManual(gearPair.Input))
                ReferenceLeadAngle.Set(data.WormStandardGeometricalParameters.AngleInDg.ReferenceLeadAngle_gammam1);

            // Face widths are refreshed only when UseValue is false. With UseValue true, the
            // stored width is kept.
            if (!WormDepth.UseValue)
                WormDepth.Set(data.WormStandardGeometricalParameters.FaceWidth.WormFaceWidth_b1.Value);

            if (!WheelDepth.UseValue)
                WheelDepth.Set(data.WormStandardGeometricalParameters.FaceWidth.WheelRimWidth_b2R.Value);
        }

        /// <summary>
        /// Copies the mode enums and user flags only. Parameter values such as Ratio or
        /// CenterDistance are not transferred by this method.
        /// </summary>
        public void Assign(MainParamsInput other)
        {
            IsUserRatio = other.IsUserRatio;
            WormRatioInputType = other.WormRatioInputType;
            RatioToothSelectedModel = other.RatioToothSelectedModel;
            InputType = other.InputType;
            InputTypeGost = other.InputTypeGost;
            LeadAngleTilt = other.LeadAngleTilt;
            IsUserDiameterQuotient = other.IsUserDiameterQuotient;
            IsUserCenterDistance = other.IsUserCenterDistance;
        }

        /// <summary>
        /// Complements LoadIntermediate: CenterDistance is taken from the binding only when the
        /// field is disabled and the binding type is ByBoth, which is exactly the case
        /// LoadIntermediate leaves out.
        /// </summary>
        internal void LoadBindingInfo(WormBindingGeometry.Info bindingInfo, WormGearPair wormGear)
        {
            bool isBindByBoth = bindingInfo.BindingType == WormBindingGeometry.BindingType.ByBoth;
            if (!IsCenterDistanceEnabled(wormGear) & isBindByBoth)
                CenterDistance.Set(bindingInfo.CenterDistance);
        }
        #endregion //Methods
    }
}
