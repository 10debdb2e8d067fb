/*
 * Reads the standard tables and value series the plugin uses from named resources into a single
 * shared instance. The private constructor fills the properties in sequence. Text resources go
 * through ReadLines and then ParseDouble, ParseArray, ReadHardness or ReadContourInput. XML tables
 * go to the ReadTable factories of the Gost, Din and Iso lookup classes. Most loading problems
 * surface as AlertUtils error alerts rather than exceptions. They leave behind empty lists,
 * zero-filled entries or null tables, so consumers should expect partly loaded data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SelroLia.Gears.Plugin.Din;
using SelroLia.Gears.Plugin.Gost;
using SelroLia.Gears.Plugin.Iso;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class StandardValuesLoader
    {
        /// <summary>
        /// Number series parsed from text resources, one number per line. Lines that fail to parse
        /// are dropped without an alert.
        /// </summary>
        public IList<double> ModulesGost9563 { get; private set; }

        public IList<double> ModulesISO54 { get; private set; }

        /// <summary>
        /// Ряд модулей по ДИН
        /// </summary>
        public IList<double> ModulesDIN780 { get; private set; }

        /// <summary>
        /// Ряд ГОСТ 2475-2016
        /// </summary>
        public IList<double> RollerDiametersGost2475 { get; private set; }

        /// <summary>
        /// These grade ranges are built in code by the constructor: Gost and Iso cover 3 to 12, Din
        /// covers 1 to 12.
        /// </summary>
        public IList<int> GostAccuracyGradePrecision { get; private set; }
        public IList<int> DinAccuracyGradePrecision { get; private set; }
        public IList<int> IsoAccuracyGradePrecision { get; private set; }

        public IList<Hardness> Hardness { get; private set; }

        public IList<double> Roughness { get; private set; }

        /// <summary>
        /// Coefficients come from a key=value resource; a key missing there leaves its property at
        /// 0.
        /// </summary>
        public StandardContourData ContourInput { get; private set; }

        /// <summary>
        /// Paired text entries from two resources. The list stays empty when their line counts
        /// differ.
        /// </summary>
        public List<DinParametersRow> DinContourParameters { get; private set; }

        /// <summary>
        /// Matrices built by ParseArray, with one row per non-empty line and one column per
        /// ';'-separated field of the first line.
        /// </summary>
        public double[,] Gost21354Table7 { get; private set; }
        public double[,] Gost21354Table9 { get; private set; }

        public double[,] Iso6336_1Table7 { get; private set; }
        public double[,] Iso6336_2Table3 { get; private set; }
        public double[,] Iso6336_5Table1 { get; private set; }

        public double[,] Din3990_1Table5_3 { get; private set; }




        /// <summary>
        /// XML lookup tables. Each is null when its resource failed to load, so callers must check
        /// before calling TryGetValue.
        /// </summary>
        public GostResourceTableValues Gost1643Table11 { get; private set; }
        public GostResourceTableValues Gost1643Table8 { get; private set; }
        public GostResourceTableValues Gost1643Table6 { get; private set; }
        public GostResourceTableValues Gost1643Table7fp { get; private set; }
        public GostResourceTableValues Gost1643Table7fpk { get; private set; }
        public GostResourceTableValues Gost1643Table9 { get; private set; }
        public GostResourceTableValues Gost1643Table10ModuleVariant1 { get; private set; }
        public GostResourceTableValues Gost1643Table10ModuleVariant2 { get; private set; }
        public GostResourceTableValues Gost1643Table13 { get; private set; }
        public GostResourceTableValues Gost1643Table15 { get; private set; }
        public GostResourceTableValues Gost1643Table16 { get; private set; }
        public GostResourceTableValues Gost1643Table17 { get; private set; }
        public GostResourceTableValues Gost1643Table18 { get; private set; }
        public GostResourceTableValues Gost1643Table19 { get; private set; }
        public GostResourceTableValues Gost1643Table20 { get; private set; }
        public GostResourceTableValues Gost1643Table21 { get; private set; }

        public DinResourceTableValues Din3962_1 { get; private set; }

        public IsoResourceTableValues Iso1328_2TableA1andA2 { get; private set; }

        public IsoResourceTableValues Iso1328_2TableB1 { get; private set; }

        public double[,] Din3962_2Table { get; private set; }

        /// <summary>
        /// Keys equal the property names. Lines in the contour resource must use those exact,
        /// case-sensitive names, and renaming a property changes the expected key.
        /// </summary>
        private static readonly string PressureAngleKey = $"{nameof(StandardContourData.PressureAngle)}";
        private static readonly string TipDepthCoefficientKey = $"{nameof(StandardContourData.TipDepthCoefficient)}";
        private static readonly string RadialBacklashCoefficientKey = $"{nameof(StandardContourData.RadialBacklashCoefficient)}";
        private static readonly string BoundaryToothDepthCoefficientKey = $"{nameof(StandardContourData.BoundaryToothDepthCoefficient)}";
        private static readonly string FilletRadiusKey = $"{nameof(StandardContourData.FilletRadius)}";

        /// <summary>
        /// Built by the private constructor during type initialization, so every resource is read
        /// once and shared by all callers.
        /// </summary>
        public static StandardValuesLoader Instance { get; } = new StandardValuesLoader();

        internal readonly double DinDefaultRadialBacklashValue = 0.4; // радиальный зазор
        internal readonly double DinDefaultFilletRadiusValue = 0.39; // радиус скругления головок 

        internal readonly double DefaultRoughness = 3.2; // Для всех зубчатых колёс шероховатость поверхности выбирается по наиболее точной степени точности 
        internal readonly double DefaultModule = 1;
        internal readonly double Hf = 1.25;


        private StandardValuesLoader()
        {
            // Resource names come either from literals or from nameof of the target property.
            // Renaming such a property also renames the resource it reads.
            this.ModulesGost9563 = ParseDouble(ReadLines("ModulesGost9563_60"));

            this.ModulesISO54 = ParseDouble(ReadLines("ModulesIso54"));

            this.ModulesDIN780 = ParseDouble(ReadLines(nameof(ModulesDIN780)));

            this.RollerDiametersGost2475 = ParseDouble(ReadLines("NominalDiametersGost2475"));

            // Enumerable.Range takes a start and a count, so (3, 10) yields 3 to 12 and (1, 12)
            // yields 1 to 12.
            this.GostAccuracyGradePrecision = Enumerable.Range(3, 10).ToList();
            this.DinAccuracyGradePrecision = Enumerable.Range(1, 12).ToList();
            this.IsoAccuracyGradePrecision = Enumerable.Range(3, 10).ToList();

            this.ContourInput = ReadContourInput("ContourGost9563_60");

            // Both lists are read before the pairing below, and every entry stays a string.
            var radialBacklash = ReadLines("DinRadialBacklash");
            var filletRadius = ReadLines("DinFilletRadius");

            this.Hardness = ReadHardness(ReadLines("Hardness_HB_HRC_HV"));

            this.Roughness = ParseDouble(ReadLines("RoughnessRa"));

            this.DinContourParameters = new List<DinParametersRow>();
            // Entries pair by index, so both resources must have the same number of non-empty
            // lines. Otherwise no pairs are kept and one alert is shown.
            if (radialBacklash.Count == filletRadius.Count)
            {
                for (var i = 0; i < radialBacklash.Count; i++)
                {
                    this.DinContourParameters.Add(new DinParametersRow()
                    {
                        RadialBacklash = radialBacklash[i],
                        FilletRadius = filletRadius[i]
                    });
                }
            }
            else
            {
                AlertUtils.ShowError(SelroLia.Gears.Plugin.Properties.Resources.IDS_ResourcesLoadingError);
            }


            this.Gost21354Table7 = ParseArray(ReadLines(nameof(Gost21354Table7)));
            this.Gost21354Table9 = ParseArray(ReadLines(nameof(Gost21354Table9)));

            this.Iso6336_1Table7 = ParseArray(ReadLines(nameof(Iso6336_1Table7)));
            this.Iso6336_2Table3 = ParseArray(ReadLines(nameof(Iso6336_2Table3)));
            this.Iso6336_5Table1 = ParseArray(ReadLines(nameof(Iso6336_5Table1)));

            this.Din3990_1Table5_3 = ParseArray(ReadLines(nameof(Din3990_1Table5_3)));



            // A missing or unreadable resource makes ReadTable show an alert and leaves the
            // property null. Several failures mean several alerts during one load.
            this.Gost1643Table11 = GostResourceTableValues.ReadTable(nameof(Gost1643Table11));
            this.Gost1643Table8 = GostResourceTableValues.ReadTable(nameof(Gost1643Table8));
            this.Gost1643Table6 = GostResourceTableValues.ReadTable(nameof(Gost1643Table6));
            this.Gost1643Table7fp = GostResourceTableValues.ReadTable(nameof(Gost1643Table7fp));
            this.Gost1643Table7fpk = GostResourceTableValues.ReadTable(nameof(Gost1643Table7fpk));
            this.Gost1643Table9 = GostResourceTableValues.ReadTable(nameof(Gost1643Table9));
            this.Gost1643Table10ModuleVariant1 = GostResourceTableValues.ReadTable(nameof(Gost1643Table10ModuleVariant1));
            this.Gost1643Table10ModuleVariant2 = GostResourceTableValues.ReadTable(nameof(Gost1643Table10ModuleVariant2));
            this.Gost1643Table13 = GostResourceTableValues.ReadTable(nameof(Gost1643Table13));
            this.Gost1643Table15 = GostResourceTableValues.ReadTable(nameof(Gost1643Table15));
            this.Gost1643Table16 = GostResourceTableValues.ReadTable(nameof(Gost1643Table16));
            this.Gost1643Table17 = GostResourceTableValues.ReadTable(nameof(Gost1643Table17));
            this.Gost1643Table18 = GostResourceTableValues.ReadTable(nameof(Gost1643Table18));
            this.Gost1643Table19 = GostResourceTableValues.ReadTable(nameof(Gost1643Table19));
            this.Gost1643Table20 = GostResourceTableValues.ReadTable(nameof(Gost1643Table20));
            this.Gost1643Table21 = GostResourceTableValues.ReadTable(nameof(Gost1643Table21));


            this.Din3962_2Table = ParseArray(ReadLines(nameof(Din3962_2Table)));
            // This resource name is a literal and differs from the property name.
            this.Din3962_1 = DinResourceTableValues.ReadTable("Din3962_1Table");

            this.Iso1328_2TableA1andA2 = IsoResourceTableValues.ReadTable(nameof(Iso1328_2TableA1andA2));
            this.Iso1328_2TableB1 = IsoResourceTableValues.ReadTable(nameof(Iso1328_2TableB1));
        }

        /// <summary>
        /// Turns ';'-separated lines into a matrix whose width is fixed by the first line. A line
        /// with another field count stays all zeros and raises one alert; each unparsable cell
        /// stays 0 and raises its own alert. Example: lines "1;2;3" and "4;5" give a 2x3 array
        /// whose second row is 0, 0, 0, with one alert.
        /// </summary>
        private double[,] ParseArray(List<string> rows)
        {
            // An empty list makes First throw InvalidOperationException, which is not caught here.
            // Each resource passed in must therefore have at least one non-empty line.
            var lenCol = rows.First().Split(';').Length;
            var lenRow = rows.Count;
            var result = new double[rows.Count, lenCol];
            for (var i = 0; i < lenRow; i++)
            {
                var row = rows[i].Split(';');
                if (row.Length == lenCol)
                {
                    for (var j = 0; j < lenCol; j++)
                    {
                        // NumberStyles.Any with the invariant culture takes '.' as the decimal
                        // point and ',' as a group separator, so "1,5" reads as 15 rather than
                        // 1.5.
                        if (double.TryParse(row[j], NumberStyles.Any, CultureInfo.InvariantCulture, out var value))
                        {
                            result[i, j] = value;
                        }
                        else
                        {
                            AlertUtils.ShowError(SelroLia.Gears.Plugin.Properties.Resources.IDS_ResourcesLoadingError);
                        }
                    }
                }
                else
                {
                    AlertUtils.ShowError(SelroLia.Gears.Plugin.Properties.Resources.IDS_ResourcesLoadingError);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads each line as HB;HRC;HV. A line whose first three fields do not all parse is
        /// skipped silently, and fields after the third are ignored.
        /// </summary>
        private IList<Hardness> ReadHardness(List<string> lines)
        {
            var result = new List<Hardness>();
            foreach (var line in lines)
            {
                // With fewer than three fields, indexing throws IndexOutOfRangeException once the
                // fields before the missing one have parsed; nothing here catches it.
                var split = line.Split(';');
                if (double.TryParse(split[0], NumberStyles.Any, CultureInfo.InvariantCulture, out var hb)
                    && double.TryParse(split[1], NumberStyles.Any, CultureInfo.InvariantCulture, out var hrc)
                    && double.TryParse(split[2], NumberStyles.Any, CultureInfo.InvariantCulture, out var hv))
                {
                    result.Add(new Hardness()
                    {
                        HB = hb,
                        HRC = hrc,
                        HV = hv
                    });
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps only entries that parse as integers and drops the rest without an alert; the list
        /// is pre-sized to the input count.
        /// </summary>
        private IList<int> ParseInts(List<string> list)
        {
            var ints = new List<int>(list.Count);
            foreach (var i in list)
            {
                if (int.TryParse(i, NumberStyles.Any, CultureInfo.InvariantCulture, out var value))
                {
                    ints.Add(value);
                }
            }

            return ints;
        }

        /// <summary>
        /// Keeps the entries that parse, in their order, with no alert for the others, so the
        /// result can be shorter than the input.
        /// </summary>
        private IList<double> ParseDouble(List<string> list)
        {
            var doubles = new List<double>();
            foreach (var i in list)
            {
                if (double.TryParse(i, NumberStyles.Any, CultureInfo.InvariantCulture, out var value))
                {
                    doubles.Add(value);
                }
            }
            return doubles;
        }

        /// <summary>
        /// Parses key=value lines into a dictionary, then copies the five known keys into a new
        /// StandardContourData. Unknown keys are ignored, and a missing resource yields all zeros
        /// with no alert. Example: the line PressureAngle=20 sets PressureAngle to 20, while
        /// "PressureAngle = 20" stores the key "PressureAngle " and matches nothing.
        /// </summary>
        private StandardContourData ReadContourInput(string resourceName)
        {
            var values = new Dictionary<string, double>();
            // Declared outside the try so that the finally block can close the stream even when
            // reading throws.
            Stream resource = null;
            try
            {
                // получение ресурса
                resource = Utils.ProvideResourceStream(resourceName, "txt");

                // если ресурс удается получить
                if (resource != null)
                {
                    using (var sr = new StreamReader(resource))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (!string.IsNullOrEmpty(line))
                            {
                                var split = line.Split('=');
                                // Lines with no '=' or more than one are skipped, as are values
                                // that fail to parse.
                                if (split.Length == 2)
                                {
                                    var key = split[0];
                                    if (double.TryParse(split[1], NumberStyles.Any, CultureInfo.InvariantCulture, out var value))
                                    {
                                        // Dictionary.Add throws ArgumentException on a repeated
                                        // key. The catch below then shows an alert and stops
                                        // reading, but keys read before that point are still
                                        // applied.
                                        values.Add(key, value);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                AlertUtils.ShowError(SelroLia.Gears.Plugin.Properties.Resources.IDS_ResourcesLoadingError);
            }
            finally
            {
                // Covers an exception raised before the StreamReader took over the stream. On the
                // normal path the reader's disposal has already closed it.
                resource?.Close();
            }

            var data = new StandardContourData();

            if (values.TryGetValue(PressureAngleKey, out var angle))
                data.PressureAngle = angle;


            if (values.TryGetValue(TipDepthCoefficientKey, out var tdcKey))
                data.TipDepthCoefficient = tdcKey;


            if (values.TryGetValue(RadialBacklashCoefficientKey, out var rbKey))
                data.RadialBacklashCoefficient = rbKey;


            if (values.TryGetValue(BoundaryToothDepthCoefficientKey, out var btdKey))
                data.BoundaryToothDepthCoefficient = btdKey;


            if (values.TryGetValue(FilletRadiusKey, out var frKey))
                data.FilletRadius = frKey;


            return data;
        }

        /// <summary>
        /// Returns the non-empty lines of a text resource in order; lines holding only spaces are
        /// kept. A missing resource gives an empty list with no alert. An exception during reading
        /// gives an alert plus the lines read so far.
        /// </summary>
        private List<string> ReadLines(string resourceName)
        {
            var list = new List<string>();
            try
            {
                // получение ресурса
                Stream resource = Utils.ProvideResourceStream(resourceName, "txt");
                if (resource != null)
                {
                    using (var sr = new StreamReader(resource))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            if (!string.IsNullOrEmpty(line))
                                list.Add(line);
                        }
                    }
                    resource.Close();
                }
            }
            catch (Exception)
            {
                AlertUtils.ShowError(SelroLia.Gears.Plugin.Properties.Resources.IDS_ResourcesLoadingError);
            }
            // The list is created up front and is never null. An absent resource therefore shows
            // up downstream as empty data.
            return list;
        }
    }
}
