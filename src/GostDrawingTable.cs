/*
 * Builds the pinion and gear row lists of a gear drawing's parameter table from computed gear
 * data, a standardized analysis and product-structure settings. CalculateGostTable is the entry
 * point: it creates a table and appends rows in a fixed order. Each add path appends to Pinion and
 * Gear in the same call, so the two lists stay index-aligned. Computed reference values are first
 * stored in two dictionaries keyed by parameter id. They become rows only when a matching entry in
 * the settings' AdditionalParameters reaches AddReferenceParameter. A row is reported either
 * because of a flag passed with it or because its id is in the selected-id list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SelroLia.Gears.Plugin.Properties;


namespace SelroLia.Gears.Plugin
{
    internal class GostDrawingTable
    {
        /// <summary>
        /// Degrees-per-radian factor (π/180). Dividing a radian angle by it gives degrees, as done
        /// for the tilt, pressure and base leaning angles.
        /// </summary>
        private const double KoefPi = 0.017453292519943295;

        /// <summary>
        /// Index i here and in Gear always refers to the same parameter, because every add path
        /// appends to both lists together.
        /// </summary>
        public List<PsTableValueParameter> Pinion { get; private set; } = new List<PsTableValueParameter>();

        public List<PsTableValueParameter> Gear { get; private set; } = new List<PsTableValueParameter>();

        /// <summary>
        /// Computed reference values keyed by parameter id. AddDefaultReferenceParameter fills
        /// these dictionaries and AddReferenceParameter reads them, so the defaults must be stored
        /// before reference rows are added.
        /// </summary>
        private Dictionary<string, PsTableDefaultParameter> _defaultPinionParameter;

        private Dictionary<string, PsTableDefaultParameter> _defaultGearParameter;

        /// <summary>
        /// Ids the user selected for the report. They decide IncludeInReport for chosen control,
        /// user control and reference rows, while plain AddRow rows take an explicit flag.
        /// </summary>
        private List<string> _selectedUserParameterIds;
        

        public GostDrawingTable(List<string> includedInReportIds)
        {
            _selectedUserParameterIds = includedInReportIds;
            _defaultPinionParameter = new Dictionary<string, PsTableDefaultParameter>();
            _defaultGearParameter = new Dictionary<string, PsTableDefaultParameter>();
        }

        /// <summary>
        /// Both numbers are formatted by Utils.ToString with 3 and passed to the string overload,
        /// so every row ends up holding text.
        /// </summary>
        private void AddRow(PsTableParameter parameter, double pinionValue, double gearValue, bool includeInReport = true)
        {
            AddRow(parameter, Utils.ToString(pinionValue, 3), Utils.ToString(gearValue, 3), includeInReport);
        }
        
        /// <summary>
        /// One number fills both the pinion and the gear cell, as for the module.
        /// </summary>
        private void AddRow(PsTableParameter parameter, double parameterValue, bool includeInReport = true)
        {
            AddRow(parameter, Utils.ToString(parameterValue, 3), Utils.ToString(parameterValue, 3), includeInReport);
        }
        
        private void AddRow(PsTableParameter parameter, string parameterValue, bool includeInReport = true)
        {
            AddRow(parameter, parameterValue, parameterValue, includeInReport);
        }

        /// <summary>
        /// Appends a fresh PsTableValueParameter copy to each list, so the static definitions
        /// themselves are not changed. The initializer runs after the constructor and replaces its
        /// true IncludeInReport default.
        /// </summary>
        private void AddRow(PsTableParameter parameter, string pinionValue, string gearValue, bool includeInReport = true)
        {
            Pinion.Add(new PsTableValueParameter(parameter) {Value = pinionValue, IncludeInReport = includeInReport});
            Gear.Add(new PsTableValueParameter(parameter) {Value = gearValue, IncludeInReport = includeInReport});
        }
        
        /// <summary>
        /// Like AddRow, but inclusion is not passed in: it is true only when the parameter id is in
        /// the selected-id list.
        /// </summary>
        private void AddChosenParameterRow(PsTableParameter parameter, double pinionValue, double gearValue)
        {
            AddChosenParameterRow(parameter, Utils.ToString(pinionValue, 3), Utils.ToString(gearValue, 3));
        }
        
        /// <summary>
        /// A user control parameter has a single value, so its DefaultValue fills both the pinion
        /// and the gear cell.
        /// </summary>
        private void AddUserControlParameter(PsTableDefaultParameter userAdded)
        {
            AddChosenParameterRow(userAdded, userAdded.DefaultValue, userAdded.DefaultValue);
        }
        
        private void AddChosenParameterRow(PsTableParameter parameter, string pinionValue, string gearValue)
        {
            Pinion.Add(new PsTableValueParameter(parameter) {Value = pinionValue, IncludeInReport = _selectedUserParameterIds.Contains(parameter.Id)});
            Gear.Add(new PsTableValueParameter(parameter) {Value = gearValue, IncludeInReport = _selectedUserParameterIds.Contains(parameter.Id)});
        }

        /// <summary>
        /// Rows appear in both lists in the order of the calls below. Each instance is built once:
        /// storing the same id twice through AddDefaultReferenceParameter would throw, because
        /// Dictionary.Add rejects duplicate keys.
        /// </summary>
        public static GostDrawingTable CalculateGostTable(DialogData data, GearData gearData, GostStanardizedAnalysisData analysisData, ProductStructureSettings productStructureSettings)
        {
            var table = new GostDrawingTable(productStructureSettings.IncludedInReportIds);
            // A zero angle, compared via Utils.DoublesAreEqual, clears this flag. The flag then
            // hides the tilt angle and tooth direction rows and skips the axial step and tooth
            // movement defaults.
            bool hasToothLeaning = !Utils.DoublesAreEqual(data.ToothLeaningAngle.Value, 0);

            table.AddRow(PsTableParameter.Module, gearData.EstimatedParameters.Module);
            table.AddRow(PsTableParameter.TeethNumber, gearData.TypeModelData.PinionTeethNumber, gearData.TypeModelData.GearTeethNumber);
            table.AddRow(
                PsTableParameter.TiltAngle,
                gearData.EstimatedParameters.RadToothLeaningAngle / KoefPi,
                gearData.EstimatedParameters.RadToothLeaningAngle / KoefPi,
                hasToothLeaning);

            table.AddRow(
                PsTableParameter.ToothLineDirection,
                gearData.ProfileRotationAngle.PinionAngleType.GetDescription(),
                gearData.ProfileRotationAngle.GearAngleType.GetDescription(),
                hasToothLeaning);

            // Snapshot of the tool contour in degrees and coefficients. It is compared below with
            // the loaded standard contour to decide which rows are reported.
            var toolStandardData = new StandardContourData
            {
                PressureAngle = gearData.EstimatedParameters.RadPressureAngle / KoefPi,
                TipDepthCoefficient = gearData.EstimatedParameters.HaCoefficient,
                RadialBacklashCoefficient = gearData.EstimatedParameters.RadialGapCoefficient,
                BoundaryToothDepthCoefficient = gearData.EstimatedParameters.HiCoefficient,
                FilletRadius = gearData.EstimatedParameters.FilletRadiusCoefficient,
            };
            // If the contour equals the standard (by StandardContourData's Equals), only the
            // standard-name row is reported and the five coefficient rows are hidden. If it
            // differs, the reverse holds.
            bool toolContourCustom = !StandardValuesLoader.Instance.ContourInput.Equals(toolStandardData);
            table.AddRow(PsTableParameter.SourceContourStandard, ContourStandard.Gost13755.GetDescription(), !toolContourCustom);
            table.AddRow(
                PsTableParameter.PressureAngle,
                toolStandardData.PressureAngle,
                toolContourCustom);

            table.AddRow(
                PsTableParameter.TipHeightCoeff,
                gearData.EstimatedParameters.HaCoefficient,
                toolContourCustom);
            table.AddRow(
                PsTableParameter.BorderHeightCoeff,
                gearData.EstimatedParameters.HiCoefficient,
                toolContourCustom);
            table.AddRow(
                PsTableParameter.FillerRadiusCoeff,
                gearData.EstimatedParameters.FilletRadiusCoefficient,
                toolContourCustom);
            table.AddRow(
                PsTableParameter.RadialBacklashCoeff,
                gearData.EstimatedParameters.RadialGapCoefficient,
                toolContourCustom);

            table.AddRow(PsTableParameter.ShiftCoeff, gearData.TypeModelData.OffsetFirstObj, gearData.TypeModelData.OffsetSecondObj);
            // Precision degree has no computed value, so its row holds an empty string for both
            // wheels.
            table.AddRow(PsTableParameter.PrecisionDegree, "");

            // These five control rows match GetContourChosenParameters in order.
            table.AddChosenParameterRow(
                PsTableParameter.ConstantToothChord,
                analysisData.LengthChord.Pinion,
                analysisData.LengthChord.Gear);
            table.AddChosenParameterRow(
                PsTableParameter.ToothChordHeight,
                analysisData.HeightChord.Pinion,
                analysisData.HeightChord.Gear);
            table.AddChosenParameterRow(
                PsTableParameter.GeneralNormalLength,
                analysisData.GeneralNormalLength.Pinion.Value,
                analysisData.GeneralNormalLength.Gear.Value);
            table.AddChosenParameterRow(
                PsTableParameter.SizeByRoller,
                analysisData.DimensionM.Pinion,
                analysisData.DimensionM.Gear);
            table.AddChosenParameterRow(
                PsTableParameter.RollerDiameter,
                analysisData.SizeD.Pinion,
                analysisData.SizeD.Gear);

            // User control parameters follow the built-in control rows, in the order the settings
            // give them.
            foreach (var userParameter in productStructureSettings.UserControlParameters)
            {
                table.AddUserControlParameter(userParameter);
            }

            // Reference diameter is a required row and is added directly. The values after it are
            // only stored as defaults.
            table.AddRow(PsTableParameter.ReferenceDiameter, gearData.Diameters.PinionPitchDiameter, gearData.Diameters.GearPitchDiameter);
            // Sector teeth number has no computed value, so a formatted 0 is stored for both
            // wheels. A non-empty user DefaultValue replaces it.
            table.AddDefaultReferenceParameter(PsTableParameter.SectorTeethNumber, 0, 0);
            table.AddDefaultReferenceParameter(PsTableParameter.MainDiameter, gearData.Diameters.PinionBasicDiameter, gearData.Diameters.GearBasicDiameter);
            table.AddDefaultReferenceParameter(PsTableParameter.BotPointCurveRadius, analysisData.CurvatureRadiusAtBottomPoint.Pinion, analysisData.CurvatureRadiusAtBottomPoint.Gear);
            // Base leaning angle is asin(sin β · cos α), converted to degrees. For example, β = 0
            // gives asin(0) = 0°.
            table.AddDefaultReferenceParameter(PsTableParameter.RadToothLeaningAngle, Math.Asin(Math.Sin(gearData.EstimatedParameters.RadToothLeaningAngle) * Math.Cos(gearData.EstimatedParameters.RadPressureAngle)) / KoefPi);
            // Meshing step is π·m·cos α, the same for both wheels. For example, m = 2 and α = 20°
            // give 6.2832 · 0.9397 ≈ 5.904.
            table.AddDefaultReferenceParameter(PsTableParameter.MeshingStep, Math.PI * gearData.EstimatedParameters.Module * Math.Cos(gearData.EstimatedParameters.RadPressureAngle));
            // Axial step is π·m / sin β. With β = 0 the sine is 0 and the double result is
            // infinite, so the value is stored only under hasToothLeaning. For example, m = 2 and
            // β = 30° give 6.2832 / 0.5 ≈ 12.566.
            var axialStep = Math.PI * gearData.EstimatedParameters.Module / Math.Sin(gearData.EstimatedParameters.RadToothLeaningAngle);
            if (hasToothLeaning)
            {
                table.AddDefaultReferenceParameter(PsTableParameter.AxialStep, axialStep);
                // Tooth movement is teeth number times axial step. For example, 20 teeth with an
                // axial step of 12.566 give about 251.33.
                table.AddDefaultReferenceParameter(PsTableParameter.ToothMovement, gearData.TypeModelData.PinionTeethNumber * axialStep, gearData.TypeModelData.GearTeethNumber * axialStep);
            }

            // The settings decide which reference rows appear and in what order. A computed
            // default whose id is not listed here never becomes a row.
            foreach (var referenceParameter in productStructureSettings.AdditionalParameters)
            {
                table.AddReferenceParameter(referenceParameter);
            }

            // The mating-gear drawing symbol always comes last and always empty.
            table.AddRow(PsTableParameter.MatingGearDrawingSymbol, "");

            return table;
        }
        
        /// <summary>
        /// Each wheel is resolved separately. If a computed default exists for the id,
        /// SetupParameter builds the row from it; otherwise the settings entry's own DefaultValue
        /// is used. For example, a MainDiameter entry with an empty DefaultValue shows each wheel's
        /// computed base diameter.
        /// </summary>
        private void AddReferenceParameter(PsTableDefaultParameter referenceParameter)
        {
            PsTableValueParameter pinionValue = _defaultPinionParameter.ContainsKey(referenceParameter.Id)
                ? SetupParameter(referenceParameter, _defaultPinionParameter[referenceParameter.Id])
                : new PsTableValueParameter(referenceParameter) {Value = referenceParameter.DefaultValue};
            
            // Inclusion is set after construction and overrides whatever flag the settings entry
            // carried.
            pinionValue.IncludeInReport = _selectedUserParameterIds.Contains(pinionValue.Id);
            Pinion.Add(pinionValue);
            
            PsTableValueParameter gearValue = _defaultGearParameter.ContainsKey(referenceParameter.Id)
                ? SetupParameter(referenceParameter, _defaultGearParameter[referenceParameter.Id])
                : new PsTableValueParameter(referenceParameter) {Value = referenceParameter.DefaultValue};
            
            gearValue.IncludeInReport = _selectedUserParameterIds.Contains(gearValue.Id);
            Gear.Add(gearValue);
            
            // A non-empty DefaultValue on the settings entry wins over the computed value, and
            // that text is then used for both wheels.
            PsTableValueParameter SetupParameter(PsTableDefaultParameter toothParameter, PsTableDefaultParameter defaultParameter) => new PsTableValueParameter(toothParameter)
            {
                Name = toothParameter.Name,
                Value = string.IsNullOrEmpty(toothParameter.DefaultValue) ? defaultParameter.DefaultValue : toothParameter.DefaultValue,
                Symbol = toothParameter.Symbol,
            };
        }
        
        private void AddDefaultReferenceParameter(PsTableParameter parameter, double value)
        {
            AddDefaultReferenceParameter(parameter, value, value);
        }
        
        /// <summary>
        /// Stores the formatted pinion and gear values under the parameter id without adding any
        /// rows.
        /// </summary>
        private void AddDefaultReferenceParameter(PsTableParameter referenceDiameter, double pinionValue, double gearValue)
        {
            _defaultPinionParameter.Add(referenceDiameter.Id, new PsTableDefaultParameter(referenceDiameter) {DefaultValue = Utils.ToString(pinionValue, 3)});
            _defaultGearParameter.Add(referenceDiameter.Id, new PsTableDefaultParameter(referenceDiameter) {DefaultValue = Utils.ToString(gearValue, 3)});
        }
        
        /// <summary>
        /// Same control parameters, in the same order, as the AddChosenParameterRow calls in
        /// CalculateGostTable. The sequence is yielded lazily, so each enumeration starts over.
        /// </summary>
        public static IEnumerable<PsTableParameter> GetContourChosenParameters()
        {
            yield return PsTableParameter.ConstantToothChord;
            yield return PsTableParameter.ToothChordHeight;
            yield return PsTableParameter.GeneralNormalLength;
            yield return PsTableParameter.SizeByRoller;
            yield return PsTableParameter.RollerDiameter;
        }

        /// <summary>
        /// Contour coefficients whose inclusion follows toolContourCustom, in the order
        /// CalculateGostTable adds them.
        /// </summary>
        public static IEnumerable<PsTableParameter> GetContourInputParameters()
        {
            yield return PsTableParameter.PressureAngle;
            yield return PsTableParameter.TipHeightCoeff;
            yield return PsTableParameter.BorderHeightCoeff;
            yield return PsTableParameter.FillerRadiusCoeff;
            yield return PsTableParameter.RadialBacklashCoeff;
        }
    }
}
