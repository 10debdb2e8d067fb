/*
 * Builds the drawing table for a pair of cylindrical gears. FillTable sets the row order: basic
 * geometry, source contour data, shift coefficients, then the virtual precision, chosen-parameter
 * and accuracy hooks. It then adds the configured user-control parameters, filtered by accuracy
 * standard and edit mode, followed by computed reference defaults, the center-distance hook and
 * the additional parameters. Defaults registered before a loop of AddReferenceParameter calls are
 * what those calls merge into the rows. NewInstance picks the ISO or GOST subclass.
 */
namespace SelroLia.Gears.Plugin
{
    internal class StraightDrawingTable : BaseDrawingTable
    {
        /// <summary>
        /// Dialog input and computed results, kept for FillTable and for subclass hooks.
        /// </summary>
        protected readonly DialogData _dialogData;
        protected readonly ComputedData _computedData;

        public StraightDrawingTable(DialogData dialogData, ComputedData computedData,
            ProductStructureSettings settings) : base(settings)
        {
            _dialogData = dialogData;
            _computedData = computedData;
        }

        public override void FillTable()
        {
            var gearData = _computedData.GearData;

            AddRow(PsTableParameter.Module, gearData.EstimatedParameters.Module);
            AddRow(PsTableParameter.TeethNumber, gearData.TypeModelData.PinionTeethNumber,
                gearData.TypeModelData.GearTeethNumber);
            // True when the dialog tooth angle is nonzero. It decides whether the tilt-angle and
            // tooth-direction rows are included in the report and whether axial step and tooth
            // movement defaults are registered.
            var isToothLeaningAngle = !Utils.DoublesAreEqual(_dialogData.ToothLeaningAngle.Value, 0);
            // The radian angle is divided by KoefPi to give degrees, and the same value is used
            // for both sides.
            AddRow(PsTableParameter.TiltAngle,
                gearData.EstimatedParameters.RadToothLeaningAngle / KoefPi,
                gearData.EstimatedParameters.RadToothLeaningAngle / KoefPi,
                isToothLeaningAngle);
            AddRow(PsTableParameter.ToothLineDirection,
                gearData.ProfileRotationAngle.PinionAngleType.GetDescription(),
                gearData.ProfileRotationAngle.GearAngleType.GetDescription(), isToothLeaningAngle);

            // The pressure angle is stored in degrees before comparing with
            // StandardValuesLoader.Instance.ContourInput by Equals.
            var currentContourStandard = new StandardContourData
            {
                PressureAngle = gearData.EstimatedParameters.RadPressureAngle / KoefPi,
                TipDepthCoefficient = gearData.EstimatedParameters.HaCoefficient,
                RadialBacklashCoefficient = gearData.EstimatedParameters.RadialGapCoefficient,
                BoundaryToothDepthCoefficient = gearData.EstimatedParameters.HiCoefficient,
                FilletRadius = gearData.EstimatedParameters.FilletRadiusCoefficient
            };
            // The two report flags are opposite. A matching contour shows only the standard's
            // name, while a changed contour shows the five coefficients instead.
            var isUpdatedContourStandard = !StandardValuesLoader.Instance.ContourInput.Equals(currentContourStandard);
            AddRow(PsTableParameter.SourceContourStandard, _dialogData.ContourStandard.GetDescription(),
                !isUpdatedContourStandard);
            AddRow(PsTableParameter.PressureAngle, currentContourStandard.PressureAngle, isUpdatedContourStandard);
            AddRow(PsTableParameter.TipHeightCoeff, gearData.EstimatedParameters.HaCoefficient,
                isUpdatedContourStandard);
            AddRow(PsTableParameter.BorderHeightCoeff, gearData.EstimatedParameters.HiCoefficient,
                isUpdatedContourStandard);
            AddRow(PsTableParameter.FillerRadiusCoeff, gearData.EstimatedParameters.FilletRadiusCoefficient,
                isUpdatedContourStandard);
            AddRow(PsTableParameter.RadialBacklashCoeff, gearData.EstimatedParameters.RadialGapCoefficient,
                isUpdatedContourStandard);
            AddRow(PsTableParameter.ShiftCoeff, gearData.TypeModelData.OffsetFirstObj,
                gearData.TypeModelData.OffsetSecondObj);

            // These hooks run before the user-control loop, so any defaults they register are
            // there when AddReferenceParameter looks them up.
            AddPrecisionDegree();
            AddChosenParameters();
            AddAccuracyParameters();

            var isAnalysisStandardGost9178 =
                _dialogData.AccuracyAnalysisParameters.Standard == PrecisionAnalysisStandard.Gost9178_81;
            var isEngineeringStageFull = _dialogData.GearEditMode == GearEditMode.Full;

            // Without GOST 9178-81 in Full mode every parameter is added. Without GOST and not in
            // Full mode, FdoubleDashi, fDoubledashi and fzz0 are skipped. With GOST, fzz0, fzz,
            // fzk, Fpxn and Fk are always skipped, and outside Full mode FdoubleDashi and
            // fDoubledashi are skipped too. For example, GOST outside Full mode with FdoubleDashi
            // passes the outer check but fails the inner one, so it is not added.
            foreach (var parameter in Settings.UserControlParameters)
            {
                if (!isAnalysisStandardGost9178 && isEngineeringStageFull)
                {
                    AddReferenceParameter(parameter);
                    continue;
                }

                if (!isAnalysisStandardGost9178 && !isEngineeringStageFull &&
                    parameter.Id != PsTableParameter.FdoubleDashi.Id &&
                    parameter.Id != PsTableParameter.Parameter_fDoubledashi.Id &&
                    parameter.Id != PsTableParameter.Parameter_fzz0.Id)
                {
                    AddReferenceParameter(parameter);
                }

                if (isAnalysisStandardGost9178 && parameter.Id != PsTableParameter.Parameter_fzz0.Id &&
                    parameter.Id != PsTableParameter.Parameter_fzz.Id &&
                    parameter.Id != PsTableParameter.Parameter_fzk.Id &&
                    parameter.Id != PsTableParameter.ParameterFpxn.Id && parameter.Id != PsTableParameter.ParameterFk.Id)
                {
                    if (isEngineeringStageFull)
                    {
                        AddReferenceParameter(parameter);
                    }
                    else if (parameter.Id != PsTableParameter.FdoubleDashi.Id &&
                             parameter.Id != PsTableParameter.Parameter_fDoubledashi.Id)
                    {
                        AddReferenceParameter(parameter);
                    }
                }
            }

            AddRow(PsTableParameter.ReferenceDiameter, gearData.Diameters.PinionPitchDiameter,
                gearData.Diameters.GearPitchDiameter);
            // The sector teeth count is registered as 0 for both sides.
            AddDefaultReferenceParameter(PsTableParameter.SectorTeethNumber, 0, 0);
            AddDefaultReferenceParameter(PsTableParameter.MainDiameter, gearData.Diameters.PinionBasicDiameter,
                gearData.Diameters.GearBasicDiameter);
            // Subclasses add their own defaults here, after the diameters and before the angle and
            // step values.
            AddDefaultReferenceParameters();
            // Registers asin(sin β·cos α) in degrees as the default. With β = 20° and α = 20°,
            // asin(0.342·0.940) ≈ 18.75°, and β = 0 gives 0.
            AddDefaultReferenceParameter(PsTableParameter.RadToothLeaningAngle,
                System.Math.Asin(System.Math.Sin(gearData.EstimatedParameters.RadToothLeaningAngle) *
                System.Math.Cos(gearData.EstimatedParameters.RadPressureAngle)) / KoefPi);
            // Meshing step is π·m·cos α. With m = 2 and α = 20° that is 3.1416·2·0.940 ≈ 5.904.
            AddDefaultReferenceParameter(PsTableParameter.MeshingStep, System.Math.PI * gearData.EstimatedParameters.Module *
                System.Math.Cos(gearData.EstimatedParameters.RadPressureAngle));

            // Axial step is π·m / sin β. With m = 2 and β = 20° it is ≈ 18.37. When β is 0 the
            // double division yields infinity, but the value is used only when the dialog angle is
            // nonzero.
            var axialStep = System.Math.PI * gearData.EstimatedParameters.Module /
                            System.Math.Sin(gearData.EstimatedParameters.RadToothLeaningAngle);
            if (isToothLeaningAngle)
            {
                AddDefaultReferenceParameter(PsTableParameter.AxialStep, axialStep);
                // Tooth movement is the teeth number times the axial step, so 20 teeth give ≈
                // 367.4 with the example above.
                AddDefaultReferenceParameter(PsTableParameter.ToothMovement,
                    gearData.TypeModelData.PinionTeethNumber * axialStep,
                    gearData.TypeModelData.GearTeethNumber * axialStep);
            }

            // The base hook adds nothing, so a center-distance default exists only when a subclass
            // overrides it.
            AddCenterDistance();

            // Additional parameters are merged after all the defaults above are registered, so
            // they can use the diameters, steps and center distance.
            foreach (var parameter in Settings.AdditionalParameters)
            {
                AddReferenceParameter(parameter);
            }

            // An empty value on both sides, always included in the report.
            AddRow(PsTableParameter.MatingGearDrawingSymbol, "", includeInReport: true);
        }

        internal static StraightDrawingTable NewInstance(DialogData dialogData, ComputedData computedData,
            ProductStructureSettings productStructureSettings, bool isEngVersion)
        {
            // true selects the ISO table, and false selects the GOST table.
            if (isEngVersion)
            {
                return new IsoDrawingTable(dialogData, computedData, productStructureSettings);
            }
            
            return new GostDrawingTable(dialogData, computedData, productStructureSettings);
        }

        /// <summary>
        /// The base contour standard, which subclasses may replace.
        /// </summary>
        protected virtual ContourStandard GetSourceContourStandard()
        {
            return ContourStandard.Gost13755;
        }

        /// <summary>
        /// Empty hooks: the base class adds no precision, chosen or accuracy rows.
        /// </summary>
        protected virtual void AddPrecisionDegree()
        {
        }

        protected virtual void AddChosenParameters()
        {
        }

        protected virtual void AddAccuracyParameters()
        {
        }

        protected virtual void AddDefaultReferenceParameters()
        {
            // Для переопределения наборов справочных параметров под различны типы и версии станданратов
        }

        protected virtual void AddCenterDistance()
        {
            // Для переопределения справочного параметра "Межосевое расстояние" под различны типы и версии станданратов
        }
    }
}
