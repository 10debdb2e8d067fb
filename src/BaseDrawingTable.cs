/*
 * Builds two parallel lists of drawing-table rows, Pinion and Gear, where each row is a
 * PsTableValueParameter holding a text value and an IncludeInReport flag. Numbers go through
 * Utils.ToString with 3 as its second argument, and tolerance rows get a suffix in the form
 * "[[upper^lower]]". Some rows are added to the lists at once. Other values are only registered as
 * defaults in per-side dictionaries keyed by parameter Id, and a row for them appears only when
 * AddReferenceParameter later meets that Id, so a default must be registered before its reference
 * parameter is added. Worm methods touch only the Pinion side, Wheel methods only the Gear side,
 * and subclasses drive the whole sequence from FillTable.
 */
using System.Collections.Generic;

namespace SelroLia.Gears.Plugin
{
    internal abstract class BaseDrawingTable
    {
        /// <summary>
        /// Only parameters whose Id is in SelectedUserParameterIds, the IncludedInReportIds of
        /// these settings, are flagged for the report by the chosen-row and reference methods,
        /// apart from the Wheel ones.
        /// </summary>
        protected readonly ProductStructureSettings Settings;
        /// <summary>
        /// The second settings and their selected Ids are set only by the two-settings constructor
        /// and are null after the one-settings constructor, so the Wheel chosen and reference
        /// methods that read SelectedUserParameterIdsSecond need the two-settings constructor.
        /// </summary>
        protected readonly ProductStructureSettings SettingsSecond;
        protected readonly List<string> SelectedUserParameterIds;
        protected readonly List<string> SelectedUserParameterIdsSecond;
        /// <summary>
        /// Degrees-to-radians factor, so dividing a radian value by it gives degrees: 0.349 rad /
        /// (π/180) ≈ 20°.
        /// </summary>
        protected const double KoefPi = System.Math.PI / 180;

        /// <summary>
        /// Every two-sided add appends to both lists, so index i names the same parameter on each
        /// side. Worm methods add only to Pinion and Wheel methods only to Gear, which breaks that
        /// pairing.
        /// </summary>
        public List<PsTableValueParameter> Pinion { get; } = new List<PsTableValueParameter>();
        public List<PsTableValueParameter> Gear { get; } = new List<PsTableValueParameter>();

        /// <summary>
        /// Computed default values keyed by parameter Id. Dictionary.Add throws ArgumentException
        /// on a repeated Id, so each Id can be registered only once per side per table.
        /// </summary>
        protected readonly Dictionary<string, PsTableDefaultParameter> DefaultPinionParameter =
            new Dictionary<string, PsTableDefaultParameter>();

        protected readonly Dictionary<string, PsTableDefaultParameter> DefaultGearParameter =
            new Dictionary<string, PsTableDefaultParameter>();

        protected BaseDrawingTable(ProductStructureSettings settings)
        {
            Settings = settings;
            SelectedUserParameterIds = settings.IncludedInReportIds;
        }

        protected BaseDrawingTable(ProductStructureSettings settingsFirstObject,
            ProductStructureSettings settingsSecondObject)
        {
            Settings = settingsFirstObject;
            SelectedUserParameterIds = settingsFirstObject.IncludedInReportIds;

            SettingsSecond = settingsSecondObject;
            SelectedUserParameterIdsSecond = settingsSecondObject.IncludedInReportIds;
        }

        /// <summary>
        /// Both doubles are formatted with Utils.ToString(value, 3) before the string overload adds
        /// the row.
        /// </summary>
        protected void AddRow(PsTableParameter parameter, double pinionValue, double gearValue,
            bool includeInReport = true)
        {
            AddRow(parameter, Utils.ToString(pinionValue, 3), Utils.ToString(gearValue, 3), includeInReport);
        }

        /// <summary>
        /// One value is formatted once and written to both sides.
        /// </summary>
        protected void AddRow(PsTableParameter parameter, double parameterValue, bool includeInReport = true)
        {
            AddRow(parameter, Utils.ToString(parameterValue, 3), Utils.ToString(parameterValue, 3), includeInReport);
        }

        protected void AddRow(PsTableParameter parameter, string parameterValue, bool includeInReport = true)
        {
            AddRow(parameter, parameterValue, parameterValue, includeInReport);
        }

        /// <summary>
        /// All two-sided row overloads end here. A separate PsTableValueParameter is built for each
        /// side, so the two rows are distinct objects.
        /// </summary>
        protected void AddRow(PsTableParameter parameter, string pinionValue, string gearValue,
            bool includeInReport = true)
        {
            Pinion.Add(new PsTableValueParameter(parameter)
            {
                Value = pinionValue, IncludeInReport = includeInReport
            });
            Gear.Add(new PsTableValueParameter(parameter) {Value = gearValue, IncludeInReport = includeInReport});
        }

        protected void AddChosenParameterRow(PsTableParameter parameter, double pinionValue, double gearValue)
        {
            AddChosenParameterRow(parameter, Utils.ToString(pinionValue, 3), Utils.ToString(gearValue, 3));
        }

        /// <summary>
        /// Report inclusion comes from whether parameter.Id is in the first settings' selected Ids.
        /// The same flag is set on both sides.
        /// </summary>
        protected void AddChosenParameterRow(PsTableParameter parameter, string pinionValue, string gearValue)
        {
            Pinion.Add(new PsTableValueParameter(parameter)
                {Value = pinionValue, IncludeInReport = SelectedUserParameterIds.Contains(parameter.Id)});
            Gear.Add(new PsTableValueParameter(parameter)
                {Value = gearValue, IncludeInReport = SelectedUserParameterIds.Contains(parameter.Id)});
        }

        /// <summary>
        /// The deviation suffix follows the formatted number, for example "2.500[[+0.1^-0.05]]" if
        /// Utils.ToString gives "2.500".
        /// </summary>
        protected void AddChosenParameterRow(PsTableParameter parameter, double pinionValue, double gearValue,
            GostDevietionsForTableObject deviations)
        {
            AddChosenParameterRow(parameter,
                Utils.ToString(pinionValue, 3) + FormatDeviations(deviations.Pinion),
                Utils.ToString(gearValue, 3) + FormatDeviations(deviations.Gear));
        }

        /// <summary>
        /// These overloads only unwrap pairs or parameter objects into doubles and register
        /// defaults. They add no rows.
        /// </summary>
        protected void AddDefaultUserControlParameter(PsTableParameter tableParameter, double value)
        {
            AddDefaultReferenceParameter(tableParameter, value, value);
        }

        protected void AddDefaultUserControlParameter(PsTableParameter tableParameter, double valuePinion,
            double valueWheel)
        {
            AddDefaultReferenceParameter(tableParameter, valuePinion, valueWheel);
        }

        protected void AddDefaultUserControlParameter(PsTableParameter tableParameter, AccuracyDataPair pair)
        {
            AddDefaultReferenceParameter(tableParameter, pair.Pinion.Value, pair.Gear.Value);
        }

        protected void AddDefaultUserControlParameter(PsTableParameter tableParameter, DoubleDefaultPair pair)
        {
            AddDefaultReferenceParameter(tableParameter, pair.Pinion.Value, pair.Gear.Value);
        }

        protected void AddDefaultUserControlParameter(PsTableParameter tableParameter, DoubleDefaultParameter parameter)
        {
            AddDefaultReferenceParameter(tableParameter, parameter.Value, parameter.Value);
        }

        /// <summary>
        /// The value is cast to double, and the deviation suffix is added once, so both sides get
        /// the same string.
        /// </summary>
        protected void AddDefaultReferenceParameter(PsTableParameter parameter, DoubleUnitParameter value,
            GostDevietionsForTableValues deviations)
        {
            var str = Utils.ToString((double) value, 3) + FormatDeviations(deviations);
            AddDefaultReferenceParameter(parameter, str, str);
        }

        /// <summary>
        /// Returns an empty string only when both limits round to zero. When just one is nonzero,
        /// the brackets still appear with one side empty: upper 0, lower -0.02 gives "[[^-0.02]]".
        /// </summary>
        protected string FormatDeviations(GostDevietionsForTableValues values)
        {
            var upperLimit = FormatDeviation(values.UpperLimit);
            var bottomLimit = FormatDeviation(values.BottomLimit);
            return string.IsNullOrEmpty(upperLimit) && string.IsNullOrEmpty(bottomLimit)
                ? ""
                : "[[" + upperLimit + "^" + bottomLimit + "]]";
        }

        /// <summary>
        /// Rounds to three decimals with Math.Round's default midpoint rule and returns an empty
        /// string when the result equals zero. Positive values get an explicit "+", and negative
        /// values already carry "-". Invariant culture keeps "." as the decimal separator, so
        /// 0.12345 becomes "+0.123".
        /// </summary>
        protected string FormatDeviation(double value)
        {
            var roundedValue = System.Math.Round(value, 3);
            if (Utils.DoublesAreEqual(roundedValue, 0))
            {
                return string.Empty;
            }

            var roundedStringValue = roundedValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return roundedValue > 0
                ? "+" + roundedStringValue
                : roundedStringValue;
        }

        /// <summary>
        /// Turns one configured reference parameter into a row on each side. When a computed
        /// default exists for its Id, the configured DefaultValue still wins unless it is null or
        /// empty, in which case the computed value is used. Name and Symbol are copied from the
        /// configured parameter.
        /// </summary>
        protected void AddReferenceParameter(PsTableDefaultParameter referenceParameter)
        {
            void SetupToothParameter(List<PsTableValueParameter> parametersList,
                Dictionary<string, PsTableDefaultParameter> defaultParameters)
            {
                PsTableValueParameter parameter;

                // With no computed default registered, the configured DefaultValue is used as it
                // stands, which may be empty.
                if (defaultParameters.ContainsKey(referenceParameter.Id))
                {
                    parameter = new PsTableValueParameter(referenceParameter)
                    {
                        Name = referenceParameter.Name,
                        Value = string.IsNullOrEmpty(referenceParameter.DefaultValue)
                            ? defaultParameters[referenceParameter.Id].DefaultValue
                            : referenceParameter.DefaultValue,
                        Symbol = referenceParameter.Symbol
                    };
                }
                else
                {
                    parameter = new PsTableValueParameter(referenceParameter) {Value = referenceParameter.DefaultValue};
                }

                // Report inclusion is set after either branch and depends only on the first
                // settings' selected Ids.
                parameter.IncludeInReport = SelectedUserParameterIds.Contains(parameter.Id);
                parametersList.Add(parameter);
            }

            SetupToothParameter(Pinion, DefaultPinionParameter);
            SetupToothParameter(Gear, DefaultGearParameter);
        }

        /// <summary>
        /// The same value is registered for both sides.
        /// </summary>
        protected void AddDefaultReferenceParameter(PsTableParameter parameter, double value)
        {
            AddDefaultReferenceParameter(parameter, value, value);
        }

        protected void AddDefaultReferenceParameter(PsTableParameter referenceParameter, double pinionValue,
            double gearValue)
        {
            AddDefaultReferenceParameter(referenceParameter, Utils.ToString(pinionValue, 3),
                Utils.ToString(gearValue, 3));
        }

        /// <summary>
        /// Registers the same Id in both default dictionaries. A second call with that Id throws on
        /// the first Add, before the gear dictionary is touched.
        /// </summary>
        protected void AddDefaultReferenceParameter(PsTableParameter parameter, string pinionValue, string gearValue)
        {
            DefaultPinionParameter.Add(parameter.Id,
                new PsTableDefaultParameter(parameter) {DefaultValue = pinionValue});
            DefaultGearParameter.Add(parameter.Id, new PsTableDefaultParameter(parameter) {DefaultValue = gearValue});
        }

        /// <summary>
        /// Worm rows go only to the Pinion list.
        /// </summary>
        protected void AddWormRow(PsTableParameter parameter, double objectValue, bool includeInReport = true)
        {
            AddWormRow(parameter, Utils.ToString(objectValue, 3), includeInReport);
        }

        protected void AddWormRow(PsTableParameter parameter, string objectValue, bool includeInReport = true)
        {
            Pinion.Add(new PsTableValueParameter(parameter) {Value = objectValue, IncludeInReport = includeInReport});
        }

        protected void AddWormChosenParameterRow(PsTableParameter parameter, double objectValue)
        {
            AddWormChosenParameterRow(parameter, Utils.ToString(objectValue, 3));
        }

        /// <summary>
        /// Inclusion is decided by the first settings' selected Ids.
        /// </summary>
        protected void AddWormChosenParameterRow(PsTableParameter parameter, string objectValue)
        {
            Pinion.Add(new PsTableValueParameter(parameter)
                {Value = objectValue, IncludeInReport = SelectedUserParameterIds.Contains(parameter.Id)});
        }

        /// <summary>
        /// The row value is deviations.Nominal followed by its deviation suffix.
        /// </summary>
        protected void AddWormChosenParameterRow(PsTableParameter parameter, GostDevietionsForTableValues deviations)
        {
            AddWormChosenParameterRow(parameter, Utils.ToString(deviations.Nominal, 3) + FormatDeviations(deviations));
        }

        protected void AddWormDefaultUserControlParameter(PsTableParameter tableParameter, double value)
        {
            AddWormDefaultReferenceParameter(tableParameter, value);
        }

        protected void AddWormDefaultUserControlParameter(PsTableParameter tableParameter, string value)
        {
            AddWormDefaultReferenceParameter(tableParameter, value);
        }

        protected void AddWormDefaultUserControlParameter(PsTableParameter tableParameter, WormAccuracyParameter param)
        {
            AddWormDefaultReferenceParameter(tableParameter, param.Value);
        }

        protected void AddWormDefaultUserControlParameter(PsTableParameter tableParameter, DoubleDefaultParameter parameter)
        {
            AddWormDefaultReferenceParameter(tableParameter, parameter.Value);
        }

        protected void AddWormDefaultReferenceParameter(PsTableParameter parameter, DoubleUnitParameter value,
            GostDevietionsForTableValues deviations)
        {
            var str = Utils.ToString((double) value, 3) + FormatDeviations(deviations);
            AddWormDefaultReferenceParameter(parameter, str);
        }

        protected void AddWormDefaultReferenceParameter(PsTableParameter referenceParameter, double value)
        {
            AddWormDefaultReferenceParameter(referenceParameter, Utils.ToString(value, 3));
        }

        /// <summary>
        /// Registers only in DefaultPinionParameter. A repeated Id throws there.
        /// </summary>
        protected void AddWormDefaultReferenceParameter(PsTableParameter parameter, string value)
        {
            DefaultPinionParameter.Add(parameter.Id, new PsTableDefaultParameter(parameter) {DefaultValue = value});
        }

        /// <summary>
        /// Same merge rule as AddReferenceParameter, applied only to the Pinion list and its
        /// defaults and flagged by the first settings' selected Ids.
        /// </summary>
        protected void AddWormReferenceParameter(PsTableDefaultParameter referenceParameter)
        {
            void SetupToothParameter(List<PsTableValueParameter> parametersList,
                Dictionary<string, PsTableDefaultParameter> defaultParameters)
            {
                PsTableValueParameter parameter;

                if (defaultParameters.ContainsKey(referenceParameter.Id))
                {
                    parameter = new PsTableValueParameter(referenceParameter)
                    {
                        Name = referenceParameter.Name,
                        Value = string.IsNullOrEmpty(referenceParameter.DefaultValue)
                            ? defaultParameters[referenceParameter.Id].DefaultValue
                            : referenceParameter.DefaultValue,
                        Symbol = referenceParameter.Symbol
                    };
                }
                else
                {
                    parameter = new PsTableValueParameter(referenceParameter) {Value = referenceParameter.DefaultValue};
                }

                parameter.IncludeInReport = SelectedUserParameterIds.Contains(parameter.Id);
                parametersList.Add(parameter);
            }

            SetupToothParameter(Pinion, DefaultPinionParameter);
        }

        /// <summary>
        /// Wheel rows go only to the Gear list.
        /// </summary>
        protected void AddWheelRow(PsTableParameter parameter, double objectValue, bool includeInReport = true)
        {
            AddWheelRow(parameter, Utils.ToString(objectValue, 3), includeInReport);
        }

        protected void AddWheelRow(PsTableParameter parameter, string objectValue, bool includeInReport = true)
        {
            Gear.Add(new PsTableValueParameter(parameter) {Value = objectValue, IncludeInReport = includeInReport});
        }

        protected void AddWheelChosenParameterRow(PsTableParameter parameter, double objectValue)
        {
            AddWheelChosenParameterRow(parameter, Utils.ToString(objectValue, 3));
        }

        /// <summary>
        /// Unlike the two-sided and Worm variants, inclusion here comes from the second settings'
        /// selected Ids.
        /// </summary>
        protected void AddWheelChosenParameterRow(PsTableParameter parameter, string objectValue)
        {
            Gear.Add(new PsTableValueParameter(parameter)
                {Value = objectValue, IncludeInReport = SelectedUserParameterIdsSecond.Contains(parameter.Id)});
        }

        /// <summary>
        /// The row value is deviations.Nominal followed by its deviation suffix.
        /// </summary>
        protected void AddWheelChosenParameterRow(PsTableParameter parameter, GostDevietionsForTableValues deviations)
        {
            AddWheelChosenParameterRow(parameter, Utils.ToString(deviations.Nominal, 3) + FormatDeviations(deviations));
        }

        protected void AddWheelDefaultUserControlParameter(PsTableParameter tableParameter, double value)
        {
            AddWheelDefaultReferenceParameter(tableParameter, value);
        }

        protected void AddWheelDefaultUserControlParameter(PsTableParameter tableParameter, string value)
        {
            AddWheelDefaultReferenceParameter(tableParameter, value);
        }

        protected void AddWheelDefaultUserControlParameter(PsTableParameter tableParameter, WormAccuracyParameter param)
        {
            AddWheelDefaultReferenceParameter(tableParameter, param.Value);
        }

        protected void AddWheelDefaultUserControlParameter(PsTableParameter tableParameter, DoubleDefaultParameter parameter)
        {
            AddWheelDefaultReferenceParameter(tableParameter, parameter.Value);
        }

        protected void AddWheelDefaultReferenceParameter(PsTableParameter parameter, DoubleUnitParameter value,
            GostDevietionsForTableValues deviations)
        {
            var str = Utils.ToString((double) value, 3) + FormatDeviations(deviations);
            AddWheelDefaultReferenceParameter(parameter, str);
        }

        protected void AddWheelDefaultReferenceParameter(PsTableParameter referenceParameter, double value)
        {
            AddWheelDefaultReferenceParameter(referenceParameter, Utils.ToString(value, 3));
        }

        /// <summary>
        /// Registers only in DefaultGearParameter. A repeated Id throws there.
        /// </summary>
        protected void AddWheelDefaultReferenceParameter(PsTableParameter parameter, string value)
        {
            DefaultGearParameter.Add(parameter.Id, new PsTableDefaultParameter(parameter) {DefaultValue = value});
        }

        /// <summary>
        /// Same merge rule as AddReferenceParameter, applied only to the Gear list and flagged by
        /// the second settings' selected Ids.
        /// </summary>
        protected void AddWheelReferenceParameter(PsTableDefaultParameter referenceParameter)
        {
            void SetupToothParameter(List<PsTableValueParameter> parametersList,
                Dictionary<string, PsTableDefaultParameter> defaultParameters)
            {
                PsTableValueParameter parameter;

                if (defaultParameters.ContainsKey(referenceParameter.Id))
                {
                    parameter = new PsTableValueParameter(referenceParameter)
                    {
                        Name = referenceParameter.Name,
                        Value = string.IsNullOrEmpty(referenceParameter.DefaultValue)
                            ? defaultParameters[referenceParameter.Id].DefaultValue
                            : referenceParameter.DefaultValue,
                        Symbol = referenceParameter.Symbol
                    };
                }
                else
                {
                    parameter = new PsTableValueParameter(referenceParameter) {Value = referenceParameter.DefaultValue};
                }

                parameter.IncludeInReport = SelectedUserParameterIdsSecond.Contains(parameter.Id);
                parametersList.Add(parameter);
            }

            SetupToothParameter(Gear, DefaultGearParameter);
        }

        /// <summary>
        /// Subclasses fill Pinion and Gear here, registering defaults before the reference
        /// parameters that read them.
        /// </summary>
        public abstract void FillTable();
    }
}
