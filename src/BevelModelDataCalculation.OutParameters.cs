using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Gears.Plugin.Bevel;
using SelroLia.Model;
using SelroLia.Model.Model3D.Geometry;
using BevelFormCalcStandard = SelroLia.Gears.Plugin.Bevel.CalcStandard;



namespace SelroLia.Gears.Plugin
{
    partial class BevelModelDataCalculation
    {
        /// <summary>
        /// Reads geomParam for dimensions and angles, typeModelData for every mode switch
        /// (standard, tooth form, hypoid side, sweep or loft, binding), tregoldsApproximation for
        /// the equivalent spur data, and thicknessNormalDeviations through the chord calculation.
        /// The result object is created inside the method and returned once sections, outlines,
        /// assembly angles, overlap coefficients and diagnostics are set.
        /// </summary>
        private BevelOutParameters CalculationBevelOutParameters(BevelStandardGeometricalParameters geomParam, // Геометрический параметры
                                                                 BevelTregoldsApproximation tregoldsApproximation, // Треугольные параметры
                                                                 BevelTypeModelData typeModelData, // Параметры модели зуба
                                                                 BevelPitchConeParameters pitchConeParameters, // Параметры конуса впадин
                                                                 BevelCutterParameters cutterParameters, // Параметры станка
                                                                 BevelAdditionalGeometricalParameters additionalGeomParam, // Параметры торцевой поправки
                                                                 BevelMeanNormalCircularToothThicknessDeviations thicknessNormalDeviations // Параметры отклонений
            )
        {
            // Multiplies the pinion and wheel spiral signs in spiral angles, sweep third angles,
            // angular-error signs and assembly Z rotations, so changing it mirrors all of them at
            // once.
            double leftRightPlusminus;        // Направление спиралей шестеренок

            // Raised inside CalculationSections when the chord across the two involute flanks
            // reaches a full circular pitch; it ends the section loop of that pass and later sets
            // ZerolTipToothThickeness.
            bool selfIntersectionEvolPinion = false;    // Параметр самопресечения.
            bool selfIntersectionEvolWheel = false;     // Параметр самопресечения.

            // Start true and are switched to false whenever a fillet point fails the spacing test
            // or the fillet parameters report a failed by-radius calculation. Nothing inside
            // CalculationSections or the retry loop sets them back to true, so every later fillet
            // calculation, in later sections of the same pass or in the next pass, receives their
            // negation and uses the tangent-line method.
            bool claculationByRadiusIsSuccessfulPinion = true;  // Параметр самопресечения.
            bool claculationByRadiusIsSuccessfulWheel = true;   // Параметр самопресечения.

            // Raised when a fillet point crosses or crowds the opposite fillet; it stops the
            // fillet loop and the section loop, decides together with the by-radius flags whether
            // another pass runs, and ends in InCorrectionToothTransitonSurface.
            bool selfIntersectionThrohoidPinion = false;    // Параметр самопресечения.
            bool selfIntersectionThrohoidWheel = false;     // Параметр самопресечения.

            // CalculationSections writes into this object through the closure and reads its Source
            // lists, so those lists must be populated before that local function runs.
            BevelOutParameters outParameters = new BevelOutParameters(); // результат расчета

            // Opposite fixed signs for the two members; each spiral-angle or rotation formula
            // multiplies one of them with leftRightPlusminus.
            double spiralPlusminusPinion = -1.0; // Направление вращения спиралей шестерни
            double spiralPlusminusWheel = 1.0;  // Направление вращения спиралей колеса

            #region определение левого правого направления вращения
            // Only AngleType.Right yields +1; any other value yields -1.
            if (typeModelData.AngleType == AngleType.Right)
            {
                leftRightPlusminus = 1.0;
            }
            else
            {
                leftRightPlusminus = -1.0;
            }
            #endregion определение левого правого направления вращения

            #region Определение переменных

            // Number of Source stations for spiral forms; with multiplyingFactor it picks which
            // fine stations become sections, so (spiralPointsNumber - 1) * multiplyingFactor must
            // not exceed spiralCalculationPointsNumber.
            int spiralPointsNumber = typeModelData.SpiralPointsNumber;                  // Количество обсчитываемых точек экранированной спирали.
            // Radius stations per involute flank in each section; at least two are needed, because
            // the radial step divides by evolPointsNumber - 1.
            int evolPointsNumber = typeModelData.EvolPointsNumber;                      // Количество обсчитываемых точек эвольвенты.
            // Upper bound of points per fillet; the fillet loop can stop earlier on
            // self-intersection, and at least one point is needed for the segment joining.
            int throhoidPointsNumber = typeModelData.ThrohoidPointsNumber;              // Количество обсчитываемых точек галтелей.
            // Interval between the fine stations copied to the Source lists; Source entry p
            // (counted from 1) takes fine index p * multiplyingFactor - 1.
            int multiplyingFactor = typeModelData.MultiplyingFactor;                    // Кратность изменения количества обсчитываемых точек экранированной спирали.
            // Every per-station array below has this length. Index 0 is the outer end and the last
            // index is the inner end. At least two stations are required, because the
            // cone-distance step divides by spiralCalculationPointsNumber - 1.
            int spiralCalculationPointsNumber = typeModelData.SpiralCalculationPointsNumber; // Количество обсчитываемых точек экранированной спирали.

            // зубчатый венец косозубый
            double[] heightCalculatedPinion = new double[spiralCalculationPointsNumber]; // Высота точки делительного конуса шестерни по конусному расстоянию, мм | [mm]
            double[] heightCalculatedWheel = new double[spiralCalculationPointsNumber];  // Высота точки делительного конуса колеса по конусному расстоянию, мм | [mm]
            double[] spiralAnglePinion = new double[spiralCalculationPointsNumber];     // Угол наклона зубьев по всей ширине шестерни
            double[] spiralAngleWheel = new double[spiralCalculationPointsNumber];      // Угол наклона зубьев по всей ширине колеса
            // Cumulative rotation of the spiral about the cone axis, zero at the outer end and
            // grown by each increment from SpiralCoordinateCalculation; CalculationSections
            // interpolates it at corrected cone distances.
            double[] calculationRotationAngleConeRadiusPinion = new double[spiralCalculationPointsNumber];      // Угол поворота радиуса конуса
            double[] calculationRotationAngleConeRadiusWheel = new double[spiralCalculationPointsNumber];       // Угол поворота радиуса конуса
            // Running sums of 3D chord lengths between consecutive spiral points; dividing by the
            // last entry gives each station's percentage position.
            double[] pathLengthPinion = new double[spiralCalculationPointsNumber];                              // Длина спирали шестерни от внешнего торца до текущей точки.
            double[] pathLengthWheel = new double[spiralCalculationPointsNumber];                               // Длина спирали колеса от внешнего торца до текущей точки.
            // Cone distances decrease from the corrected outer value at index 0 to the corrected
            // inner value; CalculationSections relies on this descending order to bracket a target
            // cone distance.
            double[] currentConeDistancePinion = new double[spiralCalculationPointsNumber];                     // Текущее конусное расстояние шестерни по всей ширине шестерни.
            double[] currentConeDistanceWheel = new double[spiralCalculationPointsNumber];                      // Текущее конусное расстояние колеса по всей ширине колеса.
            // Filled with cone distance times the sine of the pitch angle. Example: 100 mm at a 30
            // degree pitch angle gives 50 mm.
            double[] intermediateValuesSpiralCalculationPointsNumbePinion = new double[spiralCalculationPointsNumber];  // Радиус делительного конуса по всей ширине шестерни.
            double[] intermediateValuesSpiralCalculationPointsNumberWheel = new double[spiralCalculationPointsNumber];  // Радиус делительного конуса по всей ширине колеса.

            // Each entry pairs a station's thickness scale, not a thickness, with its percentage
            // position along the member's spiral; the first, sampled and last entries become
            // SourceScalingByThicknessPointParameters.
            List<AdditionalPointParameters> currentToothThicknessPinionDividedByConeDistancePinion = new List<AdditionalPointParameters>(); // Текущая толщина зуба колеса по всей ширине колеса.
            List<AdditionalPointParameters> currentToothThicknessWheelDividedByConeDistanceWheel = new List<AdditionalPointParameters>();   // Текущая толщина зуба колеса по всей ширине колеса.
            // Hold the accumulated angular error of each station, divided by KoefPi and signed
            // with leftRightPlusminus, at the same percentage positions.
            List<AdditionalPointParameters> paramIsZerotPinion = new List<AdditionalPointParameters>();                                     // Текущие параметры касания образующих конусов зуба.
            List<AdditionalPointParameters> paramIsZerotWheel = new List<AdditionalPointParameters>();                                      // Текущие параметры касания образующих конусов зуба..
            // Pair each station's cone distance with its percentage position; the sampled entries
            // become SourceConeDistanceParameters, whose count sets how many sections are built.
            List<AdditionalPointParameters> currentConeDistancePinionList = new List<AdditionalPointParameters>();                          // Точки конусных расстояний шестерни по длине.
            List<AdditionalPointParameters> currentConeDistanceWheelList = new List<AdditionalPointParameters>();                           // Точки конусных расстояний колеса по длине..

            // Per-station scale from BevelOutParameters.CurrentScaling; its Source entries later
            // divide the fillet radii of each section.
            double[] scalingByThicknessPinion = new double[spiralCalculationPointsNumber];                                                  // Изменение масштаба профиля по всей ширине шестерни.
            double[] scalingByThicknessWheel = new double[spiralCalculationPointsNumber];                                                  // Изменение масштаба профиля по всей ширине колеса.
            // Accumulated angle from the Sweep reference-point construction; it stays at zero when
            // SweepOrLoft is not Sweep.
            double[] angularErrorPinion = new double[spiralCalculationPointsNumber];                                                        // Величина касания образующих конусов зуба Шестерни.
            double[] angularErrorWheel = new double[spiralCalculationPointsNumber];                                                         // Величина касания образующих конусов зуба Колеса.

            // One spiral point per fine station in station order; CalculationSections interpolates
            // between neighbours in these lists, so they must hold spiralCalculationPointsNumber
            // points before it runs.
            List<Point3D> calculationspiralPathPinion = new List<Point3D>();                                                                // Координаты преобразованной точки контура зуба шестерни.
            List<Point3D> calculationspiralPathWheel = new List<Point3D>();                                                                 // Координаты преобразованной точки контура зуба шестерни.
            // Receive the coordinates returned by SpiralCoordinateCalculation for the current
            // station and are replaced on every iteration.
            double[] pointConeDistancePinion = new double[3];
            double[] pointConeDistanceWheel = new double[3];

            // Reference points V and U transformed by each station's profile rotation: lists 1 and
            // 3 for the pinion, 2 and 4 for the wheel; consecutive entries feed the angular-error
            // step.
            List<Point3D> zerolPoint1 = new List<Point3D>();
            List<Point3D> zerolPoint2 = new List<Point3D>();
            List<Point3D> zerolPoint3 = new List<Point3D>();
            List<Point3D> zerolPoint4 = new List<Point3D>();

            #endregion Определение переменных


            #region Определение углов сборки
            // Written by CalculationSections only while it handles the first section and read
            // later when the Z rotation of each member is assembled; the correction-angle pair
            // stays zero for hypoid gears.
            double assemblyRotationAnglePinion = 0.0;
            double assemblyRotationAngleWheel = 0.0;
            double additionalCorrectionAngleInAssemblyByCorrectionConeDistancePinion = 0.0;
            double additionalCorrectionAngleInAssemblyByCorrectionConeDistanceWheel = 0.0;
            #endregion Определение углов сборки

            #region Определение параметров гиболоидной передачи
            // Absolute involute coordinate at the pitch radius of each flank, set on the first
            // section of hypoid gears only; the two values split the mean tooth thickness used for
            // the assembly angle.
            BevelDoublePair hypoidLeftSpaceHalfThickness = new BevelDoublePair();
            BevelDoublePair hypoidRightSpaceHalfThickness = new BevelDoublePair();
            // Offset angles from SpecialGeneralParamIso, copied on the first hypoid section and
            // subtracted with flagHyp from the assembly Z rotation.
            double hypoidAdditionalRotationSectionPinion = 0.0;
            double hypoidAdditionalRotationSectionWheel = 0.0;
            #endregion Определение параметров гиболоидной передачи

            #region Расчет сечения
            // Rebuilds Sections and CorrectionSpiralPath of both members, one section per Source
            // cone distance, by reading and writing the enclosing method's locals. It assumes the
            // spiral arrays, rotation angles and Source lists are complete and
            // ToothProfileRotationAroundX is set. It stops after the first section that raises any
            // self-intersection flag, so later sections are not produced on that pass.
            void CalculationSections()
            {
                double[] pointPath = new double[3];          // Смещение профиля шестерни в точку спирали.
                double[] pointPathWheel = new double[3];     // Смещение профиля колеса в точку спирали.
                // Each involute or fillet call returns a one-by-two array; the distance of ([0,0],
                // [0,1]) from the origin serves as the radius in the tip calculation, and [0,0] is
                // the coordinate mirrored for the right fillet.
                double[,] evolCoordinatesLeftPinion = new double[1, 2];     // Координаты левой эвольвенты шестерни.
                double[,] evolCoordinatesRightPinion = new double[1, 2];    // Координаты правой эвольвенты шестерни.
                double[,] evolCoordinatesLeftWheel = new double[1, 2];      // Координаты левой эвольвенты колеса.
                double[,] evolCoordinatesRightWheel = new double[1, 2];     // Координаты правой эвольвенты колеса.
                Point3D evolDropPointLeftPinion = new Point3D(0.0, 0.0, 0.0); // Координаты левой эвольвенты шестерни в плоскости проекции.
                Point3D evolDropPointLeftWheel = new Point3D(0.0, 0.0, 0.0); // Координаты левой эвольвенты колеса в плоскости проекции.
                Point3D evolDropPointRightPinion = new Point3D(0.0, 0.0, 0.0); // Координаты правой эвольвенты шестерни в плоскости проекции.
                Point3D evolDropPointRightWheel = new Point3D(0.0, 0.0, 0.0); // Координаты правой эвольвенты колеса в плоскости проекции.
                // Tip midpoints, set only on the last involute station and used as the middle
                // point of the tip arc.
                Point3D top = new Point3D(0.0, 0.0, 0.0); // Координаты вершины зуба шестерни в плоскости проекции.
                Point3D topWheel = new Point3D(0.0, 0.0, 0.0); // Координаты вершины зуба колеса в плоскости проекции.
                double[,] topPointPinion = new double[1, 2];         // Координаты головки шестерни у внешнего торца
                double[,] topPointWheel = new double[1, 2];          // Координаты головки колеса у внешнего торца
                // Mean absolute [0,0] coordinate of the two tip points per member, passed as the
                // lateral coordinate when the tip midpoint is corrected.
                BevelDoublePair topThickness = new BevelDoublePair();        // Толщина головки
                // Fillet results of the current point, rewritten for every fillet point.
                double[,] evolThrohoidCoordinatesLeftPinion = new double[1, 2]; // Координаты левой трохоиды шестерни - зияющая впадина
                double[,] evolThrohoidCoordinatesRightPinion = new double[1, 2]; // Координаты правой трохоиды шестерни - зияющая впадина
                double[,] evolThrohoidCoordinatesLeftWheel = new double[1, 2];  // Координаты левой трохоиды колеса - зияющая впадина
                double[,] evolThrohoidCoordinatesRightWheel = new double[1, 2];  // Координаты правой трохоиды колеса - зияющая впадина
                Point3D bottomPointLeftPinion = new Point3D(0.0, 0.0, 0.0); // Координаты трохоиды в плоскости проекции.
                Point3D bottomPointLeftWheel = new Point3D(0.0, 0.0, 0.0);  // Координаты трохоиды в плоскости проекции.
                Point3D topPointRightPinion = new Point3D(0.0, 0.0, 0.0);   // Координаты трохоиды в плоскости проекции.
                Point3D topPointRightWheel = new Point3D(0.0, 0.0, 0.0);    // Координаты трохоиды в плоскости проекции.

                // One pass per Source station. The Count of SourceConeDistanceParameters fixes the
                // number of sections, and SourceSpiralAngle and
                // SourceScalingByThicknessPointParameters are read at the same index, so the
                // Source lists must have equal length.
                for (int i = 0; i < outParameters.Pinion.SourceConeDistanceParameters.Count(); i++)
                {
                    #region Расчет бокового зазора
                    // Temporary holder whose Pinion.Points and Wheel.Points collect the six
                    // profile segments of this section; only those point sets reach the output at
                    // the end of the iteration.
                    BevelOutParameters sourceCurrentSection = new BevelOutParameters();

                    // Source values of this station, all read at index i: spiral angle, cone
                    // distance and thickness scale.
                    BevelDoublePair intermediateValueSpiral = new BevelDoublePair();      // Текущее значение спирального угла.
                    intermediateValueSpiral.Pinion = outParameters.Pinion.SourceSpiralAngle.ElementAt(i);
                    intermediateValueSpiral.Wheel = outParameters.Wheel.SourceSpiralAngle.ElementAt(i);

                    BevelDoublePair _conDistancePinionWheel = new BevelDoublePair();
                    _conDistancePinionWheel.Pinion = outParameters.Pinion.SourceConeDistanceParameters.ElementAt(i).Value;
                    _conDistancePinionWheel.Wheel = outParameters.Wheel.SourceConeDistanceParameters.ElementAt(i).Value;
                    BevelDoublePair _currentSourceTransverseThicknessScale = new BevelDoublePair();
                    _currentSourceTransverseThicknessScale.Pinion = outParameters.Pinion.SourceScalingByThicknessPointParameters.ElementAt(i).Value;
                    _currentSourceTransverseThicknessScale.Wheel = outParameters.Wheel.SourceScalingByThicknessPointParameters.ElementAt(i).Value;
                    // Derives tooth and space chord data for the station, including the corrected
                    // cone distances where the section is actually placed and the transverse space
                    // thickness used for the first section's assembly angle.
                    BevelToothAndSpaceChordParameters _chordParameters = BevelCircularConeChordParametersCalc.ConeToothAndSpaceChord(typeModelData,
                        geomParam,
                        intermediateValueSpiral,
                        _conDistancePinionWheel,
                        _currentSourceTransverseThicknessScale,
                        thicknessNormalDeviations);

                    BevelDoublePair _intermediateValueForSpiralAngleBylideEqv = new BevelDoublePair();
                    // ISO hypoid gears without spiral-angle correction keep the Source spiral
                    // angle; every other case recomputes it at the corrected space cone distance
                    // before the equivalent spur data are formed.
                    if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid && !typeModelData.HypodCalcParam.SpiraleAngleCorrection)
                    {
                        _intermediateValueForSpiralAngleBylideEqv.Pinion = intermediateValueSpiral.Pinion;
                        _intermediateValueForSpiralAngleBylideEqv.Wheel = intermediateValueSpiral.Wheel;
                    }
                    else
                    {
                        _intermediateValueForSpiralAngleBylideEqv = BevelOutParameters.CurrentSpiraleAngle(spiralPlusminusPinion, spiralPlusminusWheel, leftRightPlusminus, _chordParameters.Space.CorrectionConeDistance.Pinion, _chordParameters.Space.CorrectionConeDistance.Wheel, geomParam, typeModelData);
                    }
                    #endregion

                    #region Расчет THReal
                    // Defaults to the last index, so when no fine station lies below the target
                    // the interpolation uses the two innermost stations.
                    int numberIterationPinion = currentConeDistancePinion.Count() - 1;
                    int numberIterationWheel = currentConeDistanceWheel.Count() - 1;
                    // Scans the descending cone distances from index 1 for the first one below the
                    // target, which brackets it between index - 1 and index. Example: stations
                    // 100, 99, 98 mm and target 98.4 mm stop at index 2, so interpolation runs
                    // between 99 and 98. A target above the second station stops at index 1 and
                    // uses the two outermost stations.
                    for (int pinion = 1; pinion < spiralCalculationPointsNumber; pinion++)
                    {
                        if (currentConeDistancePinion[pinion] < _chordParameters.Space.CorrectionConeDistance.Pinion)
                        {
                            numberIterationPinion = pinion;
                            break;
                        }
                    }
                    // Same bracket search for the wheel, against its own corrected cone distance
                    // and station list, which for hypoid gears is not evenly spaced.
                    for (int ii = 1; ii < spiralCalculationPointsNumber; ii++)
                    {
                        if (currentConeDistanceWheel[ii] < _chordParameters.Space.CorrectionConeDistance.Wheel)
                        {
                            numberIterationWheel = ii;
                            break;
                        }
                    }

                    // Places the section origin on the spiral from the two bracketing spiral
                    // points, their cone distances and the target.
                    Point3D _pointPathPinion = BevelOutParameters.InterpolationBetweenSpiralPoint(calculationspiralPathPinion[numberIterationPinion - 1], calculationspiralPathPinion[numberIterationPinion], currentConeDistancePinion[numberIterationPinion - 1], currentConeDistancePinion[numberIterationPinion], _chordParameters.Space.CorrectionConeDistance.Pinion);
                    Point3D _pointPathWheel = BevelOutParameters.InterpolationBetweenSpiralPoint(calculationspiralPathWheel[numberIterationWheel - 1], calculationspiralPathWheel[numberIterationWheel], currentConeDistanceWheel[numberIterationWheel - 1], currentConeDistanceWheel[numberIterationWheel], _chordParameters.Space.CorrectionConeDistance.Wheel);

                    // CorrectionSpiralPath gets one point per built section; it is cleared before
                    // each pass and checked for points near the axis or NaN after the last pass.
                    outParameters.Pinion.CorrectionSpiralPath.Add(new Point3D(_pointPathPinion));
                    outParameters.Wheel.CorrectionSpiralPath.Add(new Point3D(_pointPathWheel));

                    // Linearly interpolates the cumulative rotation at the corrected cone
                    // distance; arguments are the two cone distances, the two angles and the
                    // target. The negated result becomes the first sweep angle.
                    double _rotationAnglePinion = HardnessConversion.LinearInterpolation(currentConeDistancePinion[numberIterationPinion - 1], currentConeDistancePinion[numberIterationPinion], calculationRotationAngleConeRadiusPinion[numberIterationPinion - 1], calculationRotationAngleConeRadiusPinion[numberIterationPinion], _chordParameters.Space.CorrectionConeDistance.Pinion);
                    double _rotationAngleWheel = HardnessConversion.LinearInterpolation(currentConeDistanceWheel[numberIterationWheel - 1], currentConeDistanceWheel[numberIterationWheel], calculationRotationAngleConeRadiusWheel[numberIterationWheel - 1], calculationRotationAngleConeRadiusWheel[numberIterationWheel], _chordParameters.Space.CorrectionConeDistance.Wheel);

                    // The interpolated point is copied into plain three-element arrays, the form
                    // the sweep Displacement takes.
                    pointPath[0] = _pointPathPinion.X;
                    pointPath[1] = _pointPathPinion.Y;
                    pointPath[2] = _pointPathPinion.Z;
                    pointPathWheel[0] = _pointPathWheel.X;
                    pointPathWheel[1] = _pointPathWheel.Y;
                    pointPathWheel[2] = _pointPathWheel.Z;
                    #endregion Расчет THReal

                    #region Вызов расчета параметров зубчатых колес неэквивалентных зубчатых колес

                    // Builds equivalent transverse spur data for this station from the chosen
                    // spiral angle, the corrected cone distances and the tooth and space chords.
                    BevelTregoldsСonvertibleParametersCalc _tregoldsConvertiblePatameter = new BevelTregoldsСonvertibleParametersCalc();

                    BevelTregoldsСonvertibleParameters input = _tregoldsConvertiblePatameter.СonvertibleParametersCalc(
                        typeModelData,
                        geomParam,
                        tregoldsApproximation.OperatingPressureAngle,
                        tregoldsApproximation.HypOperatingPressureAngle,
                        _intermediateValueForSpiralAngleBylideEqv,
                        _chordParameters.Space.CorrectionConeDistance,
                        _chordParameters.Tooth.ConeChordBySourseConeDistance,
                        _chordParameters.Space.ConeChordBySourseConeDistance);
                    // Drive-flank data in the form Evolventa.Coordinates expects, with the
                    // pressure angle taken from the Tregold data.
                    EvolInputData pitchPointDrive = new EvolInputData();
                    pitchPointDrive.GeometricCalculationStandard = tregoldsApproximation.MeanEvolInputData.GeometricCalculationStandard;
                    // ISO hypoid gears take separate drive-side pressure angle and base diameter;
                    // other forms use one set for both flanks.
                    if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                    {
                        pitchPointDrive.PresseAngle.Pinion = tregoldsApproximation.MeanEvolInputDataDrive.PresseAngle.Pinion;
                        pitchPointDrive.PresseAngle.Gear = tregoldsApproximation.MeanEvolInputDataDrive.PresseAngle.Gear;
                    }
                    else
                    {
                        pitchPointDrive.PresseAngle.Pinion = tregoldsApproximation.MeanEvolInputData.PresseAngle.Pinion;
                        pitchPointDrive.PresseAngle.Gear = tregoldsApproximation.MeanEvolInputData.PresseAngle.Gear;
                    }
                    // Offset and tip, root and pitch diameters come from this station's
                    // convertible parameters, so each section gets its own equivalent spur data.
                    pitchPointDrive.TypeCalculationEvol = tregoldsApproximation.MeanEvolInputData.TypeCalculationEvol;
                    pitchPointDrive.Offset.Pinion = input.Offset.Pinion;
                    pitchPointDrive.Offset.Gear = input.Offset.Wheel;
                    pitchPointDrive.Da.Pinion = input.TransverseDa.Pinion;
                    pitchPointDrive.Da.Gear = input.TransverseDa.Wheel;
                    pitchPointDrive.Df.Pinion = input.TransverseDf.Pinion;
                    pitchPointDrive.Df.Gear = input.TransverseDf.Wheel;
                    pitchPointDrive.PitchDiameter.Pinion = input.TransversePitchDiameter.Pinion;
                    pitchPointDrive.PitchDiameter.Gear = input.TransversePitchDiameter.Wheel;
                    // Hypoid drive flanks take their transverse pressure angle and base diameter
                    // from HypoidParam; other forms use the general transverse values.
                    if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                    {
                        pitchPointDrive.TanPresseAngle.Pinion = input.HypoidParam.TransversePressureAngleDrive.Pinion;
                        pitchPointDrive.TanPresseAngle.Gear = input.HypoidParam.TransversePressureAngleDrive.Wheel;
                        pitchPointDrive.BasicDiameter.Pinion = input.HypoidParam.TransversetBasicDiameterDrive.Pinion;
                        pitchPointDrive.BasicDiameter.Gear = input.HypoidParam.TransversetBasicDiameterDrive.Wheel;
                    }
                    else
                    {
                        pitchPointDrive.TanPresseAngle.Pinion = input.TransversePressureAngle.Pinion;
                        pitchPointDrive.TanPresseAngle.Gear = input.TransversePressureAngle.Wheel;
                        pitchPointDrive.BasicDiameter.Pinion = input.TransversetBasicDiameter.Pinion;
                        pitchPointDrive.BasicDiameter.Gear = input.TransversetBasicDiameter.Wheel;
                    }
                    pitchPointDrive.ThicknessAngle.Pinion = 0.0;
                    pitchPointDrive.ThicknessAngle.Gear = 0.0;
                    pitchPointDrive.TeethNumber.Pinion = input.TeethNumber.Pinion;
                    pitchPointDrive.TeethNumber.Gear = input.TeethNumber.Wheel;

                    // Coast data start as a Clone of the drive data. Only ISO hypoid gears replace
                    // pressure angle, its transverse value and base diameter, so other forms build
                    // both flanks from the same values.
                    EvolInputData pitchPointCoast = (EvolInputData)pitchPointDrive.Clone();
                    if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                    {
                        pitchPointCoast.PresseAngle.Pinion = tregoldsApproximation.MeanEvolInputDataCoast.PresseAngle.Pinion;
                        pitchPointCoast.PresseAngle.Gear = tregoldsApproximation.MeanEvolInputDataCoast.PresseAngle.Gear;
                        pitchPointCoast.TanPresseAngle.Pinion = input.HypoidParam.TransversePressureAngleCoast.Pinion;
                        pitchPointCoast.TanPresseAngle.Gear = input.HypoidParam.TransversePressureAngleCoast.Wheel;
                        pitchPointCoast.BasicDiameter.Pinion = input.HypoidParam.TransversetBasicDiameterCoast.Pinion;
                        pitchPointCoast.BasicDiameter.Gear = input.HypoidParam.TransversetBasicDiameterCoast.Wheel;
                    }
                    #endregion

                    #region Определяем распределение точек на эвольвенте
                    // Radius stations for each flank, filled with half of the given diameters: the
                    // first entry from an active diameter, the last from Da. The ...Evol arrays
                    // feed the left flank and the ...Throhoid arrays the right flank's involute.
                    double[] diameterPitchPointsEvolPinion = new double[evolPointsNumber];
                    double[] diameterPitchPointsThrohoidPinion = new double[evolPointsNumber];
                    double[] diameterPitchPointsEvolWheel = new double[evolPointsNumber];
                    double[] diameterPitchPointsThrohoidWheel = new double[evolPointsNumber];
                    if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                    {
                        // With the drive side on the left, the left flank starts at the drive
                        // active diameter and the right flank at the coast one; DriveSideIsRight
                        // exchanges these two starts.
                        if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsLeft)
                        {
                            diameterPitchPointsEvolPinion[0] = 0.5 * input.HypoidParam.ActiveDiameterDrive.Pinion;
                            diameterPitchPointsEvolPinion[evolPointsNumber - 1] = 0.5 * pitchPointDrive.Da.Pinion;
                            diameterPitchPointsThrohoidPinion[0] = 0.5 * input.HypoidParam.ActiveDiameterCoast.Pinion;
                            diameterPitchPointsThrohoidPinion[evolPointsNumber - 1] = 0.5 * pitchPointCoast.Da.Pinion;
                            diameterPitchPointsEvolWheel[0] = 0.5 * input.HypoidParam.ActiveDiameterDrive.Wheel;
                            diameterPitchPointsEvolWheel[evolPointsNumber - 1] = 0.5 * pitchPointDrive.Da.Gear;
                            diameterPitchPointsThrohoidWheel[0] = 0.5 * input.HypoidParam.ActiveDiameterCoast.Wheel;
                            diameterPitchPointsThrohoidWheel[evolPointsNumber - 1] = 0.5 * pitchPointCoast.Da.Gear;

                        }
                        if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsRight)
                        {
                            diameterPitchPointsEvolPinion[0] = 0.5 * input.HypoidParam.ActiveDiameterCoast.Pinion;
                            diameterPitchPointsEvolPinion[evolPointsNumber - 1] = 0.5 * pitchPointDrive.Da.Pinion;
                            diameterPitchPointsThrohoidPinion[0] = 0.5 * input.HypoidParam.ActiveDiameterDrive.Pinion;
                            diameterPitchPointsThrohoidPinion[evolPointsNumber - 1] = 0.5 * pitchPointCoast.Da.Pinion;
                            diameterPitchPointsEvolWheel[0] = 0.5 * input.HypoidParam.ActiveDiameterCoast.Wheel;
                            diameterPitchPointsEvolWheel[evolPointsNumber - 1] = 0.5 * pitchPointDrive.Da.Gear;
                            diameterPitchPointsThrohoidWheel[0] = 0.5 * input.HypoidParam.ActiveDiameterDrive.Wheel;
                            diameterPitchPointsThrohoidWheel[evolPointsNumber - 1] = 0.5 * pitchPointCoast.Da.Gear;
                        }
                    }
                    else
                    {
                        // Non-hypoid forms start both flanks at the same active diameter, so left
                        // and right stations coincide.
                        diameterPitchPointsEvolPinion[0] = 0.5 * input.ActiveDiameter.Pinion;
                        diameterPitchPointsEvolPinion[evolPointsNumber - 1] = 0.5 * pitchPointDrive.Da.Pinion;
                        diameterPitchPointsThrohoidPinion[0] = 0.5 * input.ActiveDiameter.Pinion;
                        diameterPitchPointsThrohoidPinion[evolPointsNumber - 1] = 0.5 * pitchPointDrive.Da.Pinion;
                        diameterPitchPointsEvolWheel[0] = 0.5 * input.ActiveDiameter.Wheel;
                        diameterPitchPointsEvolWheel[evolPointsNumber - 1] = 0.5 * pitchPointDrive.Da.Gear;
                        diameterPitchPointsThrohoidWheel[0] = 0.5 * input.ActiveDiameter.Wheel;
                        diameterPitchPointsThrohoidWheel[evolPointsNumber - 1] = 0.5 * pitchPointDrive.Da.Gear;
                    }

                    // Even radial step between start and tip. Example: start 40 mm, tip 48 mm and
                    // evolPointsNumber 5 give 2 mm and stations 40, 42, 44, 46, 48. Both ends were
                    // set directly, so the loop fills only indices 1 to evolPointsNumber - 2.
                    double deltaDottedPinion = (diameterPitchPointsEvolPinion[evolPointsNumber - 1] - diameterPitchPointsEvolPinion[0]) / (evolPointsNumber - 1);
                    double deltaDottedThrohoidPinion = (diameterPitchPointsThrohoidPinion[evolPointsNumber - 1] - diameterPitchPointsThrohoidPinion[0]) / (evolPointsNumber - 1);
                    double deltaDottedWheel = (diameterPitchPointsEvolWheel[evolPointsNumber - 1] - diameterPitchPointsEvolWheel[0]) / (evolPointsNumber - 1);
                    double deltaDottedThrohoidWheel = (diameterPitchPointsThrohoidWheel[evolPointsNumber - 1] - diameterPitchPointsThrohoidWheel[0]) / (evolPointsNumber - 1);
                    for (int ii = 1; ii < evolPointsNumber - 1; ii++)
                    {
                        diameterPitchPointsEvolPinion[ii] = diameterPitchPointsEvolPinion[ii - 1] + deltaDottedPinion;
                        diameterPitchPointsEvolWheel[ii] = diameterPitchPointsEvolWheel[ii - 1] + deltaDottedWheel;
                        diameterPitchPointsThrohoidPinion[ii] = diameterPitchPointsThrohoidPinion[ii - 1] + deltaDottedThrohoidPinion;
                        diameterPitchPointsThrohoidWheel[ii] = diameterPitchPointsThrohoidWheel[ii - 1] + deltaDottedThrohoidWheel;
                    }
                    #endregion

                    #region Преобразование в вид Sweep
                    // Sweep placement of the pinion section: rotate by the negated interpolated
                    // spiral rotation, tilt by ToothProfileRotationAroundX and move to the
                    // interpolated spiral point, with scale 1.0.
                    BevelOutParameters.ProfileTransformation sweep = new BevelOutParameters.ProfileTransformation
                    {
                        FirstAngle = -_rotationAnglePinion,
                        SecondAngle = outParameters.Pinion.ToothProfileRotationAroundX,
                        ThirdAngle = 0.0,                                            // Для режима Sweep угол спирали не автотматически задается равынм 0.0
                        Displacement = pointPath,
                        Scale = 1.0
                    };
                    // Same placement for the wheel with its own rotation, tilt and spiral point.
                    BevelOutParameters.ProfileTransformation sweepWheel = new BevelOutParameters.ProfileTransformation
                    {
                        FirstAngle = -_rotationAngleWheel,
                        SecondAngle = outParameters.Wheel.ToothProfileRotationAroundX,
                        ThirdAngle = 0.0,                                            // Для режима Sweep угол спирали не автотматически задается равынм 0.0
                        Displacement = pointPathWheel,
                        Scale = 1.0
                    };

                    // For ISO hypoid gears the third angle becomes the virtual spiral-angle
                    // difference at the pinion's corrected cone distance, negated and signed by
                    // each member's spiral sign and leftRightPlusminus. The wheel call also passes
                    // the pinion cone distance and takes the .Wheel part.
                    if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                    {
                        sweep.ThirdAngle = -spiralPlusminusPinion
                            * leftRightPlusminus
                            * BevelOutParameters.HypoidVirtualSpiralAngleDifferent(typeModelData.HypodCalcParam.EquivalentHypoidClaculationType,
                                typeModelData.HypodCalcParam.HypoidSpiraleAngleCalcType,
                                geomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                                geomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp,
                                geomParam.ConeDistance.MeanPitchConeDistance.Pinion,
                                geomParam.Angles.ShaftAngleDeparture,
                                geomParam.Angles.PitchAngle,
                                geomParam.Hypoid.HypoidOffset.DimensionV,
                                geomParam.Hypoid.HypoidOffset.DimensionH,
                                geomParam.SpecialGeneralParamIso.OffsetInPitchPlane,
                                _chordParameters.Space.CorrectionConeDistance.Pinion).Pinion;
                        sweepWheel.ThirdAngle = -spiralPlusminusWheel
                            * leftRightPlusminus
                            * BevelOutParameters.HypoidVirtualSpiralAngleDifferent(typeModelData.HypodCalcParam.EquivalentHypoidClaculationType,
                                typeModelData.HypodCalcParam.HypoidSpiraleAngleCalcType,
                                geomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                                geomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp,
                                geomParam.ConeDistance.MeanPitchConeDistance.Pinion,
                                geomParam.Angles.ShaftAngleDeparture,
                                geomParam.Angles.PitchAngle,
                                geomParam.Hypoid.HypoidOffset.DimensionV,
                                geomParam.Hypoid.HypoidOffset.DimensionH,
                                geomParam.SpecialGeneralParamIso.OffsetInPitchPlane,
                                _chordParameters.Space.CorrectionConeDistance.Pinion).Wheel;
                    }
                    // Cone distance passed to every CorrectionOffsetToCurve call of this section.
                    // ISO hypoid gears using CommonLinearAngle take the mean of the pinion and
                    // wheel curve-correction distances; everything else takes the wheel value.
                    // Example: 101 and 99 mm give 100 mm.
                    double correctionOffsetToCurvienEvol;
                    if ((typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid) && (typeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonLinearAngle))
                    {
                        correctionOffsetToCurvienEvol = (_chordParameters.Space.CorrectionConeDistanceForCurve.Wheel + _chordParameters.Space.CorrectionConeDistanceForCurve.Pinion) / 2.0;
                    }
                    else
                    {
                        correctionOffsetToCurvienEvol = _chordParameters.Space.CorrectionConeDistanceForCurve.Wheel;
                    }
                    #endregion Преобразование в вид Sweep

                    #region Расчет координат сечения зуба
                    // Filled only at the first involute station with the root-end flank points and
                    // the drive and coast data; the fillet calculation after the loop reads only
                    // this object.
                    BevelOutParameters.ParameresForThrohoidCalc _throhoidInput = new BevelOutParameters.ParameresForThrohoidCalc();
                    // Walks each flank from its start radius to the tip. At each station it
                    // computes the involute points, tip data and self-intersection checks, then
                    // does the 3D placement and the sweep transformation.
                    for (int k = 0; k < evolPointsNumber; k++)
                    {
                        // Нахождение точек на эвольвенте
                        if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                        {
                            if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsLeft) // Определяем, с какой стороны зуб к нам ведущим (левая или правая).
                            {
                                // Drive on the left: the left flank uses drive data with
                                // TypeRotation.Right and the right flank uses coast data with
                                // TypeRotation.Left.
                                evolCoordinatesLeftPinion = Evolventa.Coordinates(pitchPointDrive,
                                    Type.External,
                                    AnalysisType.Pinion,
                                    TypeRotation.Right,
                                    input.RotationAngleToothToSpaceLeft.Pinion,
                                    diameterPitchPointsEvolPinion[k]);
                                evolCoordinatesRightPinion = Evolventa.Coordinates(pitchPointCoast,
                                        Type.External,
                                        AnalysisType.Pinion,
                                        TypeRotation.Left,
                                        input.RotationAngleToothToSpaceRight.Pinion,
                                        diameterPitchPointsThrohoidPinion[k]);

                                // On the first section only, records the absolute involute
                                // coordinate at exactly the pitch radius of each flank. The guard
                                // skips a flank whose base diameter exceeds its pitch diameter,
                                // since an involute starts at its base circle.
                                if (i == 0)
                                {
                                    if (pitchPointDrive.BasicDiameter.Pinion <= pitchPointDrive.PitchDiameter.Pinion)
                                        hypoidLeftSpaceHalfThickness.Pinion = Math.Abs(Evolventa.Coordinates(pitchPointDrive,
                                            Type.External,
                                            AnalysisType.Pinion,
                                            TypeRotation.Right,
                                            input.RotationAngleToothToSpaceLeft.Pinion,
                                            0.5 * pitchPointDrive.PitchDiameter.Pinion)[0, 0]);
                                    if (pitchPointCoast.BasicDiameter.Pinion <= pitchPointCoast.PitchDiameter.Pinion)
                                        hypoidRightSpaceHalfThickness.Pinion = Math.Abs(Evolventa.Coordinates(pitchPointCoast,
                                            Type.External,
                                            AnalysisType.Pinion,
                                            TypeRotation.Left,
                                            input.RotationAngleToothToSpaceRight.Pinion,
                                            0.5 * pitchPointCoast.PitchDiameter.Pinion)[0, 0]);
                                }
                            }
                            // DriveSideIsRight keeps the flank directions and rotation angles but
                            // gives the left flank the coast data and the right flank the drive
                            // data.
                            if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsRight)
                            {
                                evolCoordinatesLeftPinion = Evolventa.Coordinates(pitchPointCoast,
                                    Type.External,
                                    AnalysisType.Pinion,
                                    TypeRotation.Right,
                                    input.RotationAngleToothToSpaceLeft.Pinion,
                                    diameterPitchPointsEvolPinion[k]);
                                evolCoordinatesRightPinion = Evolventa.Coordinates(pitchPointDrive,
                                        Type.External,
                                        AnalysisType.Pinion,
                                        TypeRotation.Left,
                                        input.RotationAngleToothToSpaceRight.Pinion,
                                        diameterPitchPointsThrohoidPinion[k]);
                                if (i == 0)
                                {
                                    if (pitchPointCoast.BasicDiameter.Pinion <= pitchPointCoast.PitchDiameter.Pinion)
                                        hypoidLeftSpaceHalfThickness.Pinion = Math.Abs(Evolventa.Coordinates(pitchPointCoast,
                                            Type.External,
                                            AnalysisType.Pinion,
                                            TypeRotation.Right,
                                            input.RotationAngleToothToSpaceLeft.Pinion,
                                            0.5 * pitchPointCoast.PitchDiameter.Pinion)[0, 0]);
                                    if (pitchPointDrive.BasicDiameter.Pinion <= pitchPointDrive.PitchDiameter.Pinion)
                                        hypoidRightSpaceHalfThickness.Pinion = Math.Abs(Evolventa.Coordinates(pitchPointDrive,
                                            Type.External,
                                            AnalysisType.Pinion,
                                            TypeRotation.Left,
                                            input.RotationAngleToothToSpaceRight.Pinion,
                                            0.5 * pitchPointDrive.PitchDiameter.Pinion)[0, 0]);
                                }
                            }
                        }
                        else
                        {
                            // Non-hypoid forms use drive data for both flanks, which differ only
                            // in involute direction and rotation angle.
                            evolCoordinatesLeftPinion = Evolventa.Coordinates(pitchPointDrive, Type.External, AnalysisType.Pinion, TypeRotation.Right, input.RotationAngleToothToSpaceLeft.Pinion, diameterPitchPointsEvolPinion[k]);
                            evolCoordinatesRightPinion = Evolventa.Coordinates(pitchPointDrive, Type.External, AnalysisType.Pinion, TypeRotation.Left, input.RotationAngleToothToSpaceRight.Pinion, diameterPitchPointsThrohoidPinion[k]);
                        }
                        if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                        {
                            if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsLeft) // Определяем, с какой стороны зуб к нам ведущим (левая или правая).
                            {
                                // Wheel flanks follow the same drive and coast assignment as the
                                // pinion, with AnalysisType.Gear and the wheel's rotation angles.
                                evolCoordinatesLeftWheel = Evolventa.Coordinates(pitchPointDrive,
                                    Type.External,
                                    AnalysisType.Gear,
                                    TypeRotation.Right,
                                    input.RotationAngleToothToSpaceLeft.Wheel,
                                    diameterPitchPointsEvolWheel[k]);
                                evolCoordinatesRightWheel = Evolventa.Coordinates(pitchPointCoast,
                                        Type.External,
                                        AnalysisType.Gear,
                                        TypeRotation.Left,
                                        input.RotationAngleToothToSpaceRight.Wheel,
                                        diameterPitchPointsThrohoidWheel[k]);
                                if (i == 0)
                                {
                                    if (pitchPointDrive.BasicDiameter.Gear <= pitchPointDrive.PitchDiameter.Gear)
                                        hypoidLeftSpaceHalfThickness.Wheel = Math.Abs(Evolventa.Coordinates(pitchPointDrive,
                                            Type.External,
                                            AnalysisType.Gear,
                                            TypeRotation.Right,
                                            input.RotationAngleToothToSpaceLeft.Wheel,
                                            0.5 * pitchPointDrive.PitchDiameter.Gear)[0, 0]);
                                    if (pitchPointCoast.BasicDiameter.Gear <= pitchPointCoast.PitchDiameter.Gear)
                                        hypoidRightSpaceHalfThickness.Wheel = Math.Abs(Evolventa.Coordinates(pitchPointCoast,
                                            Type.External,
                                            AnalysisType.Gear,
                                            TypeRotation.Left,
                                            input.RotationAngleToothToSpaceRight.Wheel,
                                            0.5 * pitchPointCoast.PitchDiameter.Gear)[0, 0]);
                                }
                            }
                            if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsRight)
                            {
                                evolCoordinatesLeftWheel = Evolventa.Coordinates(pitchPointCoast,
                                    Type.External,
                                    AnalysisType.Gear,
                                    TypeRotation.Right,
                                    input.RotationAngleToothToSpaceLeft.Wheel,
                                    diameterPitchPointsEvolWheel[k]);
                                evolCoordinatesRightWheel = Evolventa.Coordinates(pitchPointDrive,
                                        Type.External,
                                        AnalysisType.Gear,
                                        TypeRotation.Left,
                                        input.RotationAngleToothToSpaceRight.Wheel,
                                        diameterPitchPointsThrohoidWheel[k]);
                                if (i == 0)
                                {
                                    if (pitchPointCoast.BasicDiameter.Gear <= pitchPointCoast.PitchDiameter.Gear)
                                        hypoidLeftSpaceHalfThickness.Wheel = Math.Abs(Evolventa.Coordinates(pitchPointCoast,
                                            Type.External,
                                            AnalysisType.Gear,
                                            TypeRotation.Right,
                                            input.RotationAngleToothToSpaceLeft.Wheel,
                                            0.5 * pitchPointCoast.PitchDiameter.Gear)[0, 0]);
                                    if (pitchPointDrive.BasicDiameter.Gear <= pitchPointDrive.PitchDiameter.Gear)
                                        hypoidRightSpaceHalfThickness.Wheel = Math.Abs(Evolventa.Coordinates(pitchPointDrive,
                                            Type.External,
                                            AnalysisType.Gear,
                                            TypeRotation.Left,
                                            input.RotationAngleToothToSpaceRight.Wheel,
                                            0.5 * pitchPointDrive.PitchDiameter.Gear)[0, 0]);
                                }
                            }
                        }
                        else
                        {
                            evolCoordinatesLeftWheel = Evolventa.Coordinates(pitchPointDrive,
                                Type.External,
                                AnalysisType.Gear,
                                TypeRotation.Right,
                                input.RotationAngleToothToSpaceLeft.Wheel,
                                diameterPitchPointsEvolWheel[k]);
                            evolCoordinatesRightWheel = Evolventa.Coordinates(pitchPointDrive,
                                Type.External,
                                AnalysisType.Gear,
                                TypeRotation.Left,
                                input.RotationAngleToothToSpaceRight.Wheel,
                                diameterPitchPointsThrohoidWheel[k]);
                        }
                        // At the tip station the tip midpoint is placed at [0,0] = 0, at the mean
                        // distance of the two flank tip points from the origin.
                        if (k == evolPointsNumber - 1) // Обработка внешнего торца
                        {
                            double transverseThickness = (BevelThrohoid.DistanceBetween2DPoints(0.0, evolCoordinatesLeftPinion[0, 0], 0.0, evolCoordinatesLeftPinion[0, 1])
                                + BevelThrohoid.DistanceBetween2DPoints(0.0, evolCoordinatesRightPinion[0, 0], 0.0, evolCoordinatesRightPinion[0, 1])) / 2.0;      // Средний радиус вершины зуба у внешнего торца.
                            topPointPinion[0, 1] = transverseThickness;
                            topPointPinion[0, 0] = 0.0;
                            topThickness.Pinion = (Math.Abs(evolCoordinatesRightPinion[0, 0]) + Math.Abs(evolCoordinatesLeftPinion[0, 0])) / 2.0;

                            double transverseThickness1 = (BevelThrohoid.DistanceBetween2DPoints(0.0, evolCoordinatesLeftWheel[0, 0], 0.0, evolCoordinatesLeftWheel[0, 1])
                                + BevelThrohoid.DistanceBetween2DPoints(0.0, evolCoordinatesRightWheel[0, 0], 0.0, evolCoordinatesRightWheel[0, 1])) / 2.0;      // Средний радиус вершины зуба у внешнего торца.
                            topPointWheel[0, 1] = transverseThickness1;
                            topPointWheel[0, 0] = 0.0;
                            topThickness.Wheel = (Math.Abs(evolCoordinatesRightWheel[0, 0]) + Math.Abs(evolCoordinatesLeftWheel[0, 0])) / 2.0;
                        }
                        // The tip check runs only when the corrected station lies inside the
                        // nominal face [inner, outer] or the teeth are straight under any of the
                        // three standards, so spiral-form stations added beyond the face are not
                        // checked.
                        if ((_chordParameters.Space.CorrectionConeDistance.Pinion <= geomParam.ConeDistance.OuterPitchConeDistance.Pinion
                            && _chordParameters.Space.CorrectionConeDistance.Pinion >= geomParam.ConeDistance.InnerPitchConeDistance.Pinion)
                            || (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Straight
                            || typeModelData.StadardType == BevelFormCalcStandard.Gost19624_74_19326_73 && typeModelData.FormTypeGost == BevelFormGostType.Straight
                            || typeModelData.StadardType == BevelFormCalcStandard.Din3971 && typeModelData.FormTypeDin == BevelFormDinType.Straight))  // Обработка отсутствия самопресечения ножки.
                        {
                            // Only radii up to half the real tip diameter are checked.
                            if (diameterPitchPointsEvolPinion[k] <= 0.5 * input.TransverseDaReal.Pinion)
                            {

                                // Chord between the left and right flank points at this radius;
                                // DistanceBetween2DPoints takes x1, x2, y1, y2 in that order.
                                double evolThickness = BevelThrohoid.DistanceBetween2DPoints(evolCoordinatesLeftPinion[0, 0], evolCoordinatesRightPinion[0, 0], evolCoordinatesLeftPinion[0, 1], evolCoordinatesRightPinion[0, 1]);
                                // Pitch-cone radius at the section's Source cone distance, shifted
                                // by this station's radial offset from the pitch radius times the
                                // cosine of the pitch angle.
                                double convertedRadius = BevelCircularConeChordParametersCalc.ConeDistanceToRadius(outParameters.Pinion.SourceConeDistanceParameters.ElementAt(i).Value, geomParam.Angles.PitchAngle.Pinion)
                                    + Math.Cos(geomParam.Angles.PitchAngle.Pinion) * (diameterPitchPointsEvolPinion[k] - 0.5 * pitchPointDrive.PitchDiameter.Pinion);
                                // Flags self-intersection when the arc for that chord reaches the
                                // circular pitch 2πr/z. Example: r = 50 mm and z = 20 give 15.71
                                // mm, so an arc of that length or more sets the flag and ends the
                                // section loop after this section.
                                if (BevelOutParameters.CircularLengthChordByChordValue(convertedRadius, evolThickness) >= 2.0 * Math.PI * convertedRadius / geomParam.TeethNumber.Pinion)
                                {
                                    selfIntersectionEvolPinion = true;
                                }
                            }
                        }
                        if ((_chordParameters.Space.CorrectionConeDistance.Wheel <= geomParam.ConeDistance.OuterPitchConeDistance.Wheel
                            && _chordParameters.Space.CorrectionConeDistance.Wheel >= geomParam.ConeDistance.InnerPitchConeDistance.Wheel)
                            || (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Straight
                            || typeModelData.StadardType == BevelFormCalcStandard.Gost19624_74_19326_73 && typeModelData.FormTypeGost == BevelFormGostType.Straight
                            || typeModelData.StadardType == BevelFormCalcStandard.Din3971 && typeModelData.FormTypeDin == BevelFormDinType.Straight)) //  Обработка отсутствия самопресечения ножки.
                        {
                            // Wheel tip check in the same form, with the wheel's Source cone
                            // distance, pitch angle, tooth count and real tip diameter; the
                            // subtracted pitch radius comes from the drive data.
                            if (diameterPitchPointsEvolWheel[k] <= 0.5 * input.TransverseDaReal.Wheel)
                            {

                                double evolThickness = BevelThrohoid.DistanceBetween2DPoints(evolCoordinatesLeftWheel[0, 0], evolCoordinatesRightWheel[0, 0], evolCoordinatesLeftWheel[0, 1], evolCoordinatesRightWheel[0, 1]);
                                double convertedRadius = BevelCircularConeChordParametersCalc.ConeDistanceToRadius(outParameters.Wheel.SourceConeDistanceParameters.ElementAt(i).Value, geomParam.Angles.PitchAngle.Wheel)
                                    + Math.Cos(geomParam.Angles.PitchAngle.Wheel) * (diameterPitchPointsEvolWheel[k] - 0.5 * pitchPointDrive.PitchDiameter.Gear);
                                if (BevelOutParameters.CircularLengthChordByChordValue(convertedRadius, evolThickness) >= 2.0 * Math.PI * convertedRadius / geomParam.TeethNumber.Wheel)
                                {
                                    selfIntersectionEvolWheel = true;
                                }
                            }
                        }
                        // Root-end coordinates of all four flanks and the drive and coast data are
                        // stored once, because the fillet calculation needs them after the loop.
                        if (k == 0) // Задание координат внутреннего торца
                        {
                            _throhoidInput.BottomEvolCoordinatesLeftPinion[0, 0] = evolCoordinatesLeftPinion[0, 0];
                            _throhoidInput.BottomEvolCoordinatesLeftWheel[0, 0] = evolCoordinatesLeftWheel[0, 0];
                            _throhoidInput.BottomEvolCoordinatesRightPinion[0, 0] = evolCoordinatesRightPinion[0, 0];
                            _throhoidInput.BottomEvolCoordinatesRightWheel[0, 0] = evolCoordinatesRightWheel[0, 0];

                            _throhoidInput.BottomEvolCoordinatesLeftPinion[0, 1] = evolCoordinatesLeftPinion[0, 1];
                            _throhoidInput.BottomEvolCoordinatesLeftWheel[0, 1] = evolCoordinatesLeftWheel[0, 1];
                            _throhoidInput.BottomEvolCoordinatesRightPinion[0, 1] = evolCoordinatesRightPinion[0, 1];
                            _throhoidInput.BottomEvolCoordinatesRightWheel[0, 1] = evolCoordinatesRightWheel[0, 1];

                            // Equivalent space thickness and transverse module are stored per
                            // member for the fillet size.
                            _throhoidInput.EquivalentPitchCircularSpaceThickness.Pinion = input.EquivalentPitchCircularSpaceThickness.Pinion;
                            _throhoidInput.TransverseModule.Pinion = input.TransverseModule.Pinion;
                            _throhoidInput.EquivalentPitchCircularSpaceThickness.Wheel = input.EquivalentPitchCircularSpaceThickness.Wheel;
                            _throhoidInput.TransverseModule.Wheel = input.TransverseModule.Wheel;

                            _throhoidInput.Drive.TanPresseAngle.Pinion = pitchPointDrive.TanPresseAngle.Pinion;
                            _throhoidInput.Drive.PitchDiameter.Pinion = pitchPointDrive.PitchDiameter.Pinion;
                            _throhoidInput.Drive.BasicDiameter.Pinion = pitchPointDrive.BasicDiameter.Pinion;
                            _throhoidInput.Drive.Df.Pinion = pitchPointDrive.Df.Pinion;
                            _throhoidInput.Drive.TanPresseAngle.Wheel = pitchPointDrive.TanPresseAngle.Gear;
                            _throhoidInput.Drive.PitchDiameter.Wheel = pitchPointDrive.PitchDiameter.Gear;
                            _throhoidInput.Drive.BasicDiameter.Wheel = pitchPointDrive.BasicDiameter.Gear;
                            _throhoidInput.Drive.Df.Wheel = pitchPointDrive.Df.Gear;

                            _throhoidInput.Coast.TanPresseAngle.Pinion = pitchPointCoast.TanPresseAngle.Pinion;
                            _throhoidInput.Coast.PitchDiameter.Pinion = pitchPointCoast.PitchDiameter.Pinion;
                            _throhoidInput.Coast.BasicDiameter.Pinion = pitchPointCoast.BasicDiameter.Pinion;
                            _throhoidInput.Coast.Df.Pinion = pitchPointCoast.Df.Pinion;
                            _throhoidInput.Coast.TanPresseAngle.Wheel = pitchPointCoast.TanPresseAngle.Gear;
                            _throhoidInput.Coast.PitchDiameter.Wheel = pitchPointCoast.PitchDiameter.Gear;
                            _throhoidInput.Coast.BasicDiameter.Wheel = pitchPointCoast.BasicDiameter.Gear;
                            _throhoidInput.Coast.Df.Wheel = pitchPointCoast.Df.Gear;
                        }
                        // Pitch diameters for the offset correction default to drive data for both
                        // flanks. For ISO hypoid gears the first pair follows the left flank's
                        // data set and the ...Coast pair the right flank's, matching the involute
                        // assignment.
                        double pitchDiameterPinion = pitchPointDrive.PitchDiameter.Pinion;
                        double pitchDiameterWheel = pitchPointDrive.PitchDiameter.Gear;
                        double pitchDiameterCoastPinion = pitchPointDrive.PitchDiameter.Pinion;
                        double pitchDiameterCoastWheel = pitchPointDrive.PitchDiameter.Gear;

                        if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                        {
                            if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsLeft)
                            {
                                pitchDiameterPinion = pitchPointDrive.PitchDiameter.Pinion;
                                pitchDiameterWheel = pitchPointDrive.PitchDiameter.Gear;
                                pitchDiameterCoastPinion = pitchPointCoast.PitchDiameter.Pinion;
                                pitchDiameterCoastWheel = pitchPointCoast.PitchDiameter.Gear;
                            }
                            if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsRight)
                            {
                                pitchDiameterPinion = pitchPointCoast.PitchDiameter.Pinion;
                                pitchDiameterWheel = pitchPointCoast.PitchDiameter.Gear;
                                pitchDiameterCoastPinion = pitchPointDrive.PitchDiameter.Pinion;
                                pitchDiameterCoastWheel = pitchPointDrive.PitchDiameter.Gear;
                            }
                        }
                        //=====Вычисление коррекции межосевого расстации
                        //для зуба с тыльной стороны
                        BevelCorrectionOffsetToCurve correctionOffsetToCurvien = BevelOutParameters.CorrectionOffsetToCurve(typeModelData,
                            _conDistancePinionWheel.Pinion,
                            _chordParameters.Space.CorrectionConeDistanceForCurve.Pinion,
                            pitchDiameterPinion,
                            BevelThrohoid.DistanceBetween2DPoints(0.0, evolCoordinatesLeftPinion[0, 0], 0.0, evolCoordinatesLeftPinion[0, 1]),
                            evolCoordinatesLeftPinion[0, 0],
                            correctionOffsetToCurvienEvol,
                            evolCoordinatesLeftPinion[0, 1]);
                        // Each flank point gets its own correction from the station cone distance,
                        // the curve-correction cone distance, the chosen pitch diameter, the
                        // point's distance from the origin and its two coordinates.
                        // NewCoordinateY, negated, and NewCoordinateZ then go to
                        // Points2DToPoints3D.
                        BevelCorrectionOffsetToCurve correctionOffsetToCurvien1 = BevelOutParameters.CorrectionOffsetToCurve(typeModelData,
                            _conDistancePinionWheel.Pinion,
                            _chordParameters.Space.CorrectionConeDistanceForCurve.Pinion,
                            pitchDiameterCoastPinion,
                            BevelThrohoid.DistanceBetween2DPoints(0.0, evolCoordinatesRightPinion[0, 0], 0.0, evolCoordinatesRightPinion[0, 1]),
                            evolCoordinatesRightPinion[0, 0],
                            correctionOffsetToCurvienEvol,
                            evolCoordinatesRightPinion[0, 1]);
                        BevelCorrectionOffsetToCurve correctionOffsetToCurvien2 = BevelOutParameters.CorrectionOffsetToCurve(typeModelData,
                            _conDistancePinionWheel.Wheel,
                            _chordParameters.Space.CorrectionConeDistanceForCurve.Wheel,
                            pitchDiameterWheel,
                            BevelThrohoid.DistanceBetween2DPoints(0.0, evolCoordinatesLeftWheel[0, 0], 0.0, evolCoordinatesLeftWheel[0, 1]),
                            evolCoordinatesLeftWheel[0, 0],
                            correctionOffsetToCurvienEvol,
                            evolCoordinatesLeftWheel[0, 1]);
                        BevelCorrectionOffsetToCurve correctionOffsetToCurvien3 = BevelOutParameters.CorrectionOffsetToCurve(typeModelData,
                            _conDistancePinionWheel.Wheel,
                            _chordParameters.Space.CorrectionConeDistanceForCurve.Wheel,
                            pitchDiameterCoastWheel,
                            BevelThrohoid.DistanceBetween2DPoints(0.0, evolCoordinatesRightWheel[0, 0], 0.0, evolCoordinatesRightWheel[0, 1]),
                            evolCoordinatesRightWheel[0, 0],
                            correctionOffsetToCurvienEvol,
                            evolCoordinatesRightWheel[0, 1]);
                        //===============
                        evolDropPointLeftPinion = BevelOutParameters.Points2DToPoints3D(typeModelData, evolCoordinatesLeftPinion, -correctionOffsetToCurvien.NewCoordinateY, correctionOffsetToCurvien.NewCoordinateZ);
                        // The corrected 2D points are lifted into 3D here, and the sweep
                        // transformation then rotates and moves them onto the spiral before
                        // storage.
                        evolDropPointRightPinion = BevelOutParameters.Points2DToPoints3D(typeModelData, evolCoordinatesRightPinion, -correctionOffsetToCurvien1.NewCoordinateY, correctionOffsetToCurvien1.NewCoordinateZ);
                        evolDropPointLeftWheel = BevelOutParameters.Points2DToPoints3D(typeModelData, evolCoordinatesLeftWheel, -correctionOffsetToCurvien2.NewCoordinateY, correctionOffsetToCurvien2.NewCoordinateZ);
                        evolDropPointRightWheel = BevelOutParameters.Points2DToPoints3D(typeModelData, evolCoordinatesRightWheel, -correctionOffsetToCurvien3.NewCoordinateY, correctionOffsetToCurvien3.NewCoordinateZ);
                        // Left flank points go to segment 3 and right flank points to segment 5,
                        // both in root-to-tip order at this stage.
                        sourceCurrentSection.Pinion.Points.LeftEvolPathSegment3.Add(new Point3D(BevelOutParameters.TransformationProfileCoordinate(evolDropPointLeftPinion, sweep)));
                        sourceCurrentSection.Pinion.Points.RightEvolPathSegment5.Add(new Point3D(BevelOutParameters.TransformationProfileCoordinate(evolDropPointRightPinion, sweep)));

                        sourceCurrentSection.Wheel.Points.LeftEvolPathSegment3.Add(new Point3D(BevelOutParameters.TransformationProfileCoordinate(evolDropPointLeftWheel, sweepWheel)));
                        sourceCurrentSection.Wheel.Points.RightEvolPathSegment5.Add(new Point3D(BevelOutParameters.TransformationProfileCoordinate(evolDropPointRightWheel, sweepWheel)));

                        // The tip midpoint gets the same correction and lifting with the drive
                        // pitch diameter; its sweep transformation is applied when the tip arc is
                        // built.
                        if (k == evolPointsNumber - 1) // Обработка внешнего торца
                        {
                            BevelCorrectionOffsetToCurve correctionOffsetToCurvienTop = BevelOutParameters.CorrectionOffsetToCurve(typeModelData,
                                _conDistancePinionWheel.Pinion,
                                _chordParameters.Space.CorrectionConeDistanceForCurve.Pinion,
                                pitchPointDrive.PitchDiameter.Pinion,
                                BevelThrohoid.DistanceBetween2DPoints(0.0, topThickness.Pinion, 0.0, topPointPinion[0, 1]),
                                topThickness.Pinion,
                                correctionOffsetToCurvienEvol,
                                topPointPinion[0, 1]);
                            top = BevelOutParameters.Points2DToPoints3D(typeModelData, topPointPinion, -correctionOffsetToCurvienTop.NewCoordinateY, correctionOffsetToCurvienTop.NewCoordinateZ);
                            BevelCorrectionOffsetToCurve correctionOffsetToCurvienTop1 = BevelOutParameters.CorrectionOffsetToCurve(typeModelData,
                                _conDistancePinionWheel.Wheel,
                                _chordParameters.Space.CorrectionConeDistanceForCurve.Wheel,
                                pitchPointDrive.PitchDiameter.Gear,
                                BevelThrohoid.DistanceBetween2DPoints(0.0, topThickness.Wheel, 0.0, topPointWheel[0, 1]),
                                topThickness.Wheel,
                                correctionOffsetToCurvienEvol,
                                topPointWheel[0, 1]);
                            topWheel = BevelOutParameters.Points2DToPoints3D(typeModelData, topPointWheel, -correctionOffsetToCurvienTop1.NewCoordinateY, correctionOffsetToCurvienTop1.NewCoordinateZ);
                        }
                    }
                    // Reversing the right flank makes it run tip to root, so segments 3, 4 and 5
                    // trace one path: left root, tip, right root.
                    sourceCurrentSection.Pinion.Points.RightEvolPathSegment5.Reverse();
                    sourceCurrentSection.Wheel.Points.RightEvolPathSegment5.Reverse();

                    //===РАСЧЕТ На ТРОХОИДЫ
                    BevelThrohoidParam calcThrohoidParametersPinionLeft = new BevelThrohoidParam();
                    // Fillet parameters for both flanks of both members, written by the two local
                    // functions below and read by the fillet loop.
                    BevelThrohoidParam calcThrohoidParametersWheelLeft = new BevelThrohoidParam();
                    BevelThrohoidParam calcThrohoidParametersPinionRight = new BevelThrohoidParam();
                    BevelThrohoidParam calcThrohoidParametersWheelRight = new BevelThrohoidParam();

                    // Chooses drive or coast data for each pinion fillet in the same way as the
                    // involutes, then stores the fillet radii divided by the section's thickness
                    // scale. It replaces unusable radii and sets the fillet radius coefficient.
                    // The argument selects the tangent-line method instead of the by-radius one.
                    void CalcThrohoidParametersPinion(bool claculationByTangentLine)
                    {
                        if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                        {
                            if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsLeft) // Определяем, с какой стороны зуб к нам ведущим (левая или правая).
                            {
                                calcThrohoidParametersPinionLeft = BevelThrohoid.ClacBevelThrohoidParam(typeModelData, _throhoidInput.BottomEvolCoordinatesLeftPinion, _throhoidInput.Drive.TanPresseAngle.Pinion, _throhoidInput.Drive.PitchDiameter.Pinion, _throhoidInput.Drive.BasicDiameter.Pinion, _throhoidInput.Drive.Df.Pinion, _throhoidInput.EquivalentPitchCircularSpaceThickness.Pinion, _throhoidInput.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion, throhoidPointsNumber, claculationByTangentLine);
                                calcThrohoidParametersPinionRight = BevelThrohoid.ClacBevelThrohoidParam(typeModelData, _throhoidInput.BottomEvolCoordinatesRightPinion, _throhoidInput.Coast.TanPresseAngle.Pinion, _throhoidInput.Coast.PitchDiameter.Pinion, _throhoidInput.Coast.BasicDiameter.Pinion, _throhoidInput.Coast.Df.Pinion, _throhoidInput.EquivalentPitchCircularSpaceThickness.Pinion, _throhoidInput.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion, throhoidPointsNumber, claculationByTangentLine);
                                // Example: a 1.2 mm fillet radius at thickness scale 1.2 is stored
                                // as 1.0 mm.
                                outParameters.Pinion.FilletRadius.DriveSide = calcThrohoidParametersPinionLeft.Radius / _currentSourceTransverseThicknessScale.Pinion;
                                outParameters.Pinion.FilletRadius.CoastSide = calcThrohoidParametersPinionRight.Radius / _currentSourceTransverseThicknessScale.Pinion;
                            }
                            // With the drive side on the right the roles flip: the left fillet
                            // uses coast data and supplies CoastSide, and the right fillet uses
                            // drive data and supplies DriveSide.
                            if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsRight)
                            {
                                calcThrohoidParametersPinionLeft = BevelThrohoid.ClacBevelThrohoidParam(typeModelData, _throhoidInput.BottomEvolCoordinatesLeftPinion, _throhoidInput.Coast.TanPresseAngle.Pinion, _throhoidInput.Coast.PitchDiameter.Pinion, _throhoidInput.Coast.BasicDiameter.Pinion, _throhoidInput.Coast.Df.Pinion, _throhoidInput.EquivalentPitchCircularSpaceThickness.Pinion, _throhoidInput.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion, throhoidPointsNumber, claculationByTangentLine);
                                calcThrohoidParametersPinionRight = BevelThrohoid.ClacBevelThrohoidParam(typeModelData, _throhoidInput.BottomEvolCoordinatesRightPinion, _throhoidInput.Drive.TanPresseAngle.Pinion, _throhoidInput.Drive.PitchDiameter.Pinion, _throhoidInput.Drive.BasicDiameter.Pinion, _throhoidInput.Drive.Df.Pinion, _throhoidInput.EquivalentPitchCircularSpaceThickness.Pinion, _throhoidInput.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion, throhoidPointsNumber, claculationByTangentLine);
                                outParameters.Pinion.FilletRadius.CoastSide = calcThrohoidParametersPinionLeft.Radius / _currentSourceTransverseThicknessScale.Pinion;
                                outParameters.Pinion.FilletRadius.DriveSide = calcThrohoidParametersPinionRight.Radius / _currentSourceTransverseThicknessScale.Pinion;
                            }
                        }
                        else
                        {
                            calcThrohoidParametersPinionLeft = BevelThrohoid.ClacBevelThrohoidParam(typeModelData, _throhoidInput.BottomEvolCoordinatesLeftPinion, _throhoidInput.Drive.TanPresseAngle.Pinion, _throhoidInput.Drive.PitchDiameter.Pinion, _throhoidInput.Drive.BasicDiameter.Pinion, _throhoidInput.Drive.Df.Pinion, _throhoidInput.EquivalentPitchCircularSpaceThickness.Pinion, _throhoidInput.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion, throhoidPointsNumber, claculationByTangentLine);
                            calcThrohoidParametersPinionRight = BevelThrohoid.ClacBevelThrohoidParam(typeModelData, _throhoidInput.BottomEvolCoordinatesRightPinion, _throhoidInput.Drive.TanPresseAngle.Pinion, _throhoidInput.Drive.PitchDiameter.Pinion, _throhoidInput.Drive.BasicDiameter.Pinion, _throhoidInput.Drive.Df.Pinion, _throhoidInput.EquivalentPitchCircularSpaceThickness.Pinion, _throhoidInput.TransverseModule.Pinion, geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion, throhoidPointsNumber, claculationByTangentLine);
                            outParameters.Pinion.FilletRadius.DriveSide = calcThrohoidParametersPinionLeft.Radius / _currentSourceTransverseThicknessScale.Pinion;
                            // Non-hypoid forms compute both fillets from drive data and copy the
                            // drive radius to the coast side.
                            outParameters.Pinion.FilletRadius.CoastSide = outParameters.Pinion.FilletRadius.DriveSide;
                        }

                        #region определение параметров базового контура
                        // A zero, NaN or infinite radius is replaced by 1.0, so later users never
                        // see those values.
                        if (outParameters.Pinion.FilletRadius.DriveSide == 0.0 || double.IsNaN(outParameters.Pinion.FilletRadius.DriveSide) || double.IsInfinity(outParameters.Pinion.FilletRadius.DriveSide))
                        {
                            outParameters.Pinion.FilletRadius.DriveSide = 1.0;
                        }
                        if (outParameters.Pinion.FilletRadius.CoastSide == 0.0 || double.IsNaN(outParameters.Pinion.FilletRadius.CoastSide) || double.IsInfinity(outParameters.Pinion.FilletRadius.CoastSide))
                        {
                            outParameters.Pinion.FilletRadius.CoastSide = 1.0;
                        }
                        // In Calculated mode the coefficient is the left fillet radius over mean
                        // transverse module times thickness scale. Example: 0.9 mm, 3 mm module
                        // and scale 1.0 give 0.3. Otherwise the basic-rack coefficient is copied.
                        if (typeModelData.FilletRadiusCoefficientType == BevelFilletRadiusCoefficientType.Calculated)
                        {
                            outParameters.Pinion.FilletRadiusCoefficient = calcThrohoidParametersPinionLeft.Radius / (geomParam.Module.MeanTransverseModule.Pinion * _currentSourceTransverseThicknessScale.Pinion);
                        }
                        else
                        {
                            outParameters.Pinion.FilletRadiusCoefficient = geomParam.GostBasicRack.FilletRadiusCoefficient.Pinion;
                        }
                        #endregion определение параметров базового контура
                    }

                    // Wheel counterpart of the pinion fillet routine, with the same drive and
                    // coast choice, scaling and fallbacks.
                    void CalcThrohoidParametersWheel(bool claculationByTangentLine)
                    {
                        if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                        {
                            if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsLeft) // Определяем, с какой стороны зуб к нам ведущим (левая или правая).
                            {
                                calcThrohoidParametersWheelLeft = BevelThrohoid.ClacBevelThrohoidParam(typeModelData, _throhoidInput.BottomEvolCoordinatesLeftWheel, _throhoidInput.Drive.TanPresseAngle.Wheel, _throhoidInput.Drive.PitchDiameter.Wheel, _throhoidInput.Drive.BasicDiameter.Wheel, _throhoidInput.Drive.Df.Wheel, _throhoidInput.EquivalentPitchCircularSpaceThickness.Wheel, _throhoidInput.TransverseModule.Wheel, geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel, throhoidPointsNumber, claculationByTangentLine);
                                calcThrohoidParametersWheelRight = BevelThrohoid.ClacBevelThrohoidParam(typeModelData, _throhoidInput.BottomEvolCoordinatesRightWheel, _throhoidInput.Coast.TanPresseAngle.Wheel, _throhoidInput.Coast.PitchDiameter.Wheel, _throhoidInput.Coast.BasicDiameter.Wheel, _throhoidInput.Coast.Df.Wheel, _throhoidInput.EquivalentPitchCircularSpaceThickness.Wheel, _throhoidInput.TransverseModule.Wheel, geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel, throhoidPointsNumber, claculationByTangentLine);
                                outParameters.Wheel.FilletRadius.DriveSide = calcThrohoidParametersWheelLeft.Radius / _currentSourceTransverseThicknessScale.Wheel;
                                outParameters.Wheel.FilletRadius.CoastSide = calcThrohoidParametersWheelRight.Radius / _currentSourceTransverseThicknessScale.Wheel;
                            }
                            if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsRight)
                            {
                                calcThrohoidParametersWheelLeft = BevelThrohoid.ClacBevelThrohoidParam(typeModelData, _throhoidInput.BottomEvolCoordinatesLeftWheel, _throhoidInput.Coast.TanPresseAngle.Wheel, _throhoidInput.Coast.PitchDiameter.Wheel, _throhoidInput.Coast.BasicDiameter.Wheel, _throhoidInput.Coast.Df.Wheel, _throhoidInput.EquivalentPitchCircularSpaceThickness.Wheel, _throhoidInput.TransverseModule.Wheel, geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel, throhoidPointsNumber, claculationByTangentLine);
                                calcThrohoidParametersWheelRight = BevelThrohoid.ClacBevelThrohoidParam(typeModelData, _throhoidInput.BottomEvolCoordinatesRightWheel, _throhoidInput.Drive.TanPresseAngle.Wheel, _throhoidInput.Drive.PitchDiameter.Wheel, _throhoidInput.Drive.BasicDiameter.Wheel, _throhoidInput.Drive.Df.Wheel, _throhoidInput.EquivalentPitchCircularSpaceThickness.Wheel, _throhoidInput.TransverseModule.Wheel, geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel, throhoidPointsNumber, claculationByTangentLine);
                                outParameters.Wheel.FilletRadius.CoastSide = calcThrohoidParametersWheelLeft.Radius / _currentSourceTransverseThicknessScale.Wheel;
                                outParameters.Wheel.FilletRadius.DriveSide = calcThrohoidParametersWheelRight.Radius / _currentSourceTransverseThicknessScale.Wheel;
                            }
                        }
                        else
                        {
                            calcThrohoidParametersWheelLeft = BevelThrohoid.ClacBevelThrohoidParam(typeModelData, _throhoidInput.BottomEvolCoordinatesLeftWheel, _throhoidInput.Drive.TanPresseAngle.Wheel, _throhoidInput.Drive.PitchDiameter.Wheel, _throhoidInput.Drive.BasicDiameter.Wheel, _throhoidInput.Drive.Df.Wheel, _throhoidInput.EquivalentPitchCircularSpaceThickness.Wheel, _throhoidInput.TransverseModule.Wheel, geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel, throhoidPointsNumber, claculationByTangentLine);
                            calcThrohoidParametersWheelRight = BevelThrohoid.ClacBevelThrohoidParam(typeModelData, _throhoidInput.BottomEvolCoordinatesRightWheel, _throhoidInput.Drive.TanPresseAngle.Wheel, _throhoidInput.Drive.PitchDiameter.Wheel, _throhoidInput.Drive.BasicDiameter.Wheel, _throhoidInput.Drive.Df.Wheel, _throhoidInput.EquivalentPitchCircularSpaceThickness.Wheel, _throhoidInput.TransverseModule.Wheel, geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel, throhoidPointsNumber, claculationByTangentLine);
                            outParameters.Wheel.FilletRadius.DriveSide = calcThrohoidParametersWheelLeft.Radius / _currentSourceTransverseThicknessScale.Wheel;
                            outParameters.Wheel.FilletRadius.CoastSide = outParameters.Wheel.FilletRadius.DriveSide;
                        }

                        #region определение параметров базового контура
                        if (outParameters.Wheel.FilletRadius.DriveSide == 0.0 || double.IsNaN(outParameters.Wheel.FilletRadius.DriveSide) || double.IsInfinity(outParameters.Wheel.FilletRadius.DriveSide))
                        {
                            outParameters.Wheel.FilletRadius.DriveSide = 1.0;
                        }
                        if (outParameters.Wheel.FilletRadius.CoastSide == 0.0 || double.IsNaN(outParameters.Wheel.FilletRadius.CoastSide) || double.IsInfinity(outParameters.Wheel.FilletRadius.CoastSide))
                        {
                            outParameters.Wheel.FilletRadius.CoastSide = 1.0;
                        }
                        if (typeModelData.FilletRadiusCoefficientType == BevelFilletRadiusCoefficientType.Calculated)
                        {
                            outParameters.Wheel.FilletRadiusCoefficient = calcThrohoidParametersWheelLeft.Radius / (geomParam.Module.MeanTransverseModule.Wheel * _currentSourceTransverseThicknessScale.Wheel);
                        }
                        else
                        {
                            outParameters.Wheel.FilletRadiusCoefficient = geomParam.GostBasicRack.FilletRadiusCoefficient.Wheel;
                        }
                        #endregion определение параметров базового контура
                    }
                    // The negated by-radius flags select the fillet method. On the first pass both
                    // are true, so by-radius is tried; after a failure, later calls use the
                    // tangent line.
                    CalcThrohoidParametersPinion(!claculationByRadiusIsSuccessfulPinion);
                    CalcThrohoidParametersWheel(!claculationByRadiusIsSuccessfulWheel);
                    // Builds fillet points 1 to throhoidPointsNumber for all four fillets.
                    for (int ii = 1; ii <= throhoidPointsNumber; ii++)
                    {
                        // Нахождение координат трохоиды
                        evolThrohoidCoordinatesLeftPinion = BevelThrohoid.Coordinates(calcThrohoidParametersPinionLeft, ii);
                        evolThrohoidCoordinatesRightPinion = BevelThrohoid.Coordinates(calcThrohoidParametersPinionRight, ii);
                        // Mirrors the right fillet's [0,0] coordinate so both fillets share one
                        // lateral axis for the crossing test.
                        evolThrohoidCoordinatesRightPinion[0, 0] = -evolThrohoidCoordinatesRightPinion[0, 0];
                        // A fillet counts as self-intersecting when the left point lies beyond the
                        // mirrored right point, when the two come closer than
                        // DeltaCheckDistanceBetweenPoints, or when the root-end involute points
                        // are already crossed. Each case also clears the by-radius flag.
                        if (evolThrohoidCoordinatesLeftPinion[0, 0] > evolThrohoidCoordinatesRightPinion[0, 0]
                            || Math.Abs(evolThrohoidCoordinatesRightPinion[0, 0] - evolThrohoidCoordinatesLeftPinion[0, 0]) < DeltaCheckDistanceBetweenPoints
                            || _throhoidInput.BottomEvolCoordinatesRightPinion[0, 0] <= _throhoidInput.BottomEvolCoordinatesLeftPinion[0, 0]) // Обработка отсутствия трохоиды.
                        {
                            selfIntersectionThrohoidPinion = true;
                            if (claculationByRadiusIsSuccessfulPinion)
                                claculationByRadiusIsSuccessfulPinion = false;
                        }
                        // A by-radius failure reported by either fillet also clears the flag, even
                        // without intersection.
                        if (!calcThrohoidParametersPinionLeft.ClaculationByRadiusIsSuccessful || !calcThrohoidParametersPinionRight.ClaculationByRadiusIsSuccessful)
                        {
                            if (claculationByRadiusIsSuccessfulPinion)
                                claculationByRadiusIsSuccessfulPinion = false;
                        }

                        // Wheel fillets are generated and tested the same way with their own
                        // flags.
                        evolThrohoidCoordinatesLeftWheel = BevelThrohoid.Coordinates(calcThrohoidParametersWheelLeft, ii);
                        evolThrohoidCoordinatesRightWheel = BevelThrohoid.Coordinates(calcThrohoidParametersWheelRight, ii);
                        evolThrohoidCoordinatesRightWheel[0, 0] = -evolThrohoidCoordinatesRightWheel[0, 0];
                        if (evolThrohoidCoordinatesLeftWheel[0, 0] > evolThrohoidCoordinatesRightWheel[0, 0]
                            || Math.Abs(evolThrohoidCoordinatesRightWheel[0, 0] - evolThrohoidCoordinatesLeftWheel[0, 0]) < DeltaCheckDistanceBetweenPoints
                            || _throhoidInput.BottomEvolCoordinatesRightWheel[0, 0] <= _throhoidInput.BottomEvolCoordinatesLeftWheel[0, 0]) // Обработка отсутствия трохоиды.
                        {
                            selfIntersectionThrohoidWheel = true;
                            if (claculationByRadiusIsSuccessfulWheel)
                                claculationByRadiusIsSuccessfulWheel = false;
                        }
                        if (!calcThrohoidParametersWheelLeft.ClaculationByRadiusIsSuccessful || !calcThrohoidParametersWheelRight.ClaculationByRadiusIsSuccessful)
                        {
                            if (claculationByRadiusIsSuccessfulWheel)
                                claculationByRadiusIsSuccessfulWheel = false;
                        }

                        // Fillet points get the same offset correction as the involute points, but
                        // always with the drive pitch diameter.
                        BevelCorrectionOffsetToCurve correctionThrohoidPinionLeft = BevelOutParameters.CorrectionOffsetToCurve(typeModelData, _conDistancePinionWheel.Pinion, _chordParameters.Space.CorrectionConeDistanceForCurve.Pinion, pitchPointDrive.PitchDiameter.Pinion, BevelThrohoid.DistanceBetween2DPoints(0.0, evolThrohoidCoordinatesLeftPinion[0, 0], 0.0, evolThrohoidCoordinatesLeftPinion[0, 1]), evolThrohoidCoordinatesLeftPinion[0, 0], correctionOffsetToCurvienEvol, evolThrohoidCoordinatesLeftPinion[0, 1]);
                        BevelCorrectionOffsetToCurve correctionThrohoidPinionRight = BevelOutParameters.CorrectionOffsetToCurve(typeModelData, _conDistancePinionWheel.Pinion, _chordParameters.Space.CorrectionConeDistanceForCurve.Pinion, pitchPointDrive.PitchDiameter.Pinion, BevelThrohoid.DistanceBetween2DPoints(0.0, evolThrohoidCoordinatesRightPinion[0, 0], 0.0, evolThrohoidCoordinatesRightPinion[0, 1]), evolThrohoidCoordinatesRightPinion[0, 0], correctionOffsetToCurvienEvol, evolThrohoidCoordinatesRightPinion[0, 1]);
                        BevelCorrectionOffsetToCurve correctionThrohoidWheelLeft = BevelOutParameters.CorrectionOffsetToCurve(typeModelData, _conDistancePinionWheel.Wheel, _chordParameters.Space.CorrectionConeDistanceForCurve.Wheel, pitchPointDrive.PitchDiameter.Gear, BevelThrohoid.DistanceBetween2DPoints(0.0, evolThrohoidCoordinatesLeftWheel[0, 0], 0.0, evolThrohoidCoordinatesLeftWheel[0, 1]), evolThrohoidCoordinatesLeftWheel[0, 0], correctionOffsetToCurvienEvol, evolThrohoidCoordinatesLeftWheel[0, 1]);
                        BevelCorrectionOffsetToCurve correctionThrohoidWheelRight = BevelOutParameters.CorrectionOffsetToCurve(typeModelData, _conDistancePinionWheel.Wheel, _chordParameters.Space.CorrectionConeDistanceForCurve.Wheel, pitchPointDrive.PitchDiameter.Gear, BevelThrohoid.DistanceBetween2DPoints(0.0, evolThrohoidCoordinatesRightWheel[0, 0], 0.0, evolThrohoidCoordinatesRightWheel[0, 1]), evolThrohoidCoordinatesRightWheel[0, 0], correctionOffsetToCurvienEvol, evolThrohoidCoordinatesRightWheel[0, 1]);


                        // Fillet points are lifted into 3D and moved onto the spiral with the same
                        // sweep transformations as the flanks.
                        bottomPointLeftPinion = BevelOutParameters.Points2DToPoints3D(typeModelData, evolThrohoidCoordinatesLeftPinion, -correctionThrohoidPinionLeft.NewCoordinateY, correctionThrohoidPinionLeft.NewCoordinateZ);
                        topPointRightPinion = BevelOutParameters.Points2DToPoints3D(typeModelData, evolThrohoidCoordinatesRightPinion, -correctionThrohoidPinionRight.NewCoordinateY, correctionThrohoidPinionRight.NewCoordinateZ);
                        bottomPointLeftWheel = BevelOutParameters.Points2DToPoints3D(typeModelData, evolThrohoidCoordinatesLeftWheel, -correctionThrohoidWheelLeft.NewCoordinateY, correctionThrohoidWheelLeft.NewCoordinateZ);
                        topPointRightWheel = BevelOutParameters.Points2DToPoints3D(typeModelData, evolThrohoidCoordinatesRightWheel, -correctionThrohoidWheelRight.NewCoordinateY, correctionThrohoidWheelRight.NewCoordinateZ);
                        sourceCurrentSection.Pinion.Points.LeftThrohoidPathSegment2.Add(new Point3D(BevelOutParameters.TransformationProfileCoordinate(bottomPointLeftPinion, sweep)));
                        sourceCurrentSection.Pinion.Points.RightThrohoidPathSegment6.Add(new Point3D(BevelOutParameters.TransformationProfileCoordinate(topPointRightPinion, sweep)));
                        sourceCurrentSection.Wheel.Points.LeftThrohoidPathSegment2.Add(new Point3D(BevelOutParameters.TransformationProfileCoordinate(bottomPointLeftWheel, sweepWheel)));
                        sourceCurrentSection.Wheel.Points.RightThrohoidPathSegment6.Add(new Point3D(BevelOutParameters.TransformationProfileCoordinate(topPointRightWheel, sweepWheel)));
                        // Stops after the point that raised the flag has been stored, so a section
                        // can end up with a shortened fillet.
                        if (selfIntersectionThrohoidPinion | selfIntersectionThrohoidWheel)
                        {
                            break;
                        }
                    }

                    // After reversal the right fillet runs from its involute end toward the root.
                    sourceCurrentSection.Pinion.Points.RightThrohoidPathSegment6.Reverse();
                    sourceCurrentSection.Wheel.Points.RightThrohoidPathSegment6.Reverse();

                    // The fillet ends next to the involutes are replaced by the involute end
                    // points themselves, so segments 2 and 3, and 5 and 6, share exact points.
                    // This needs throhoidPointsNumber of at least one, since RemoveAt on an empty
                    // list throws.
                    sourceCurrentSection.Pinion.Points.LeftThrohoidPathSegment2.RemoveAt(sourceCurrentSection.Pinion.Points.LeftThrohoidPathSegment2.Count() - 1);
                    sourceCurrentSection.Pinion.Points.RightThrohoidPathSegment6.RemoveAt(0);
                    sourceCurrentSection.Wheel.Points.LeftThrohoidPathSegment2.RemoveAt(sourceCurrentSection.Wheel.Points.LeftThrohoidPathSegment2.Count() - 1);
                    sourceCurrentSection.Wheel.Points.RightThrohoidPathSegment6.RemoveAt(0);

                    sourceCurrentSection.Pinion.Points.LeftThrohoidPathSegment2.Add(sourceCurrentSection.Pinion.Points.LeftEvolPathSegment3.First());
                    sourceCurrentSection.Pinion.Points.RightThrohoidPathSegment6.Insert(0, sourceCurrentSection.Pinion.Points.RightEvolPathSegment5.Last());
                    sourceCurrentSection.Wheel.Points.LeftThrohoidPathSegment2.Add(sourceCurrentSection.Wheel.Points.LeftEvolPathSegment3.First());
                    sourceCurrentSection.Wheel.Points.RightThrohoidPathSegment6.Insert(0, sourceCurrentSection.Wheel.Points.RightEvolPathSegment5.Last());

                    // Tip arc: three points from the left flank tip through the transformed tip
                    // midpoint to the right flank tip. Root arc: two points from the right fillet
                    // end to the left fillet start, which closes a loop of six segments.
                    sourceCurrentSection.Pinion.Points.TipArcPathSegment4.Add(new Point3D(sourceCurrentSection.Pinion.Points.LeftEvolPathSegment3.Last()));
                    sourceCurrentSection.Pinion.Points.TipArcPathSegment4.Add(new Point3D(BevelOutParameters.TransformationProfileCoordinate(top, sweep)));
                    sourceCurrentSection.Pinion.Points.TipArcPathSegment4.Add(new Point3D(sourceCurrentSection.Pinion.Points.RightEvolPathSegment5.First()));
                    sourceCurrentSection.Pinion.Points.BottomArcPathSegment1.Add(new Point3D(sourceCurrentSection.Pinion.Points.RightThrohoidPathSegment6.Last()));
                    sourceCurrentSection.Pinion.Points.BottomArcPathSegment1.Add(new Point3D(sourceCurrentSection.Pinion.Points.LeftThrohoidPathSegment2.First()));

                    // The wheel's tip and root arcs are built the same way from its segments and
                    // tip midpoint.
                    sourceCurrentSection.Wheel.Points.TipArcPathSegment4.Add(new Point3D(sourceCurrentSection.Wheel.Points.LeftEvolPathSegment3.Last()));
                    sourceCurrentSection.Wheel.Points.TipArcPathSegment4.Add(new Point3D(BevelOutParameters.TransformationProfileCoordinate(topWheel, sweepWheel)));
                    sourceCurrentSection.Wheel.Points.TipArcPathSegment4.Add(new Point3D(sourceCurrentSection.Wheel.Points.RightEvolPathSegment5.First()));
                    sourceCurrentSection.Wheel.Points.BottomArcPathSegment1.Add(new Point3D(sourceCurrentSection.Wheel.Points.RightThrohoidPathSegment6.Last()));
                    sourceCurrentSection.Wheel.Points.BottomArcPathSegment1.Add(new Point3D(sourceCurrentSection.Wheel.Points.LeftThrohoidPathSegment2.First()));
                    #endregion Расчет координат сечения зуба
                    // Only the point sets are kept; the holder object is dropped.
                    outParameters.Pinion.Sections.Add(sourceCurrentSection.Pinion.Points);
                    outParameters.Wheel.Sections.Add(sourceCurrentSection.Wheel.Points);
                    #region Определение угла между крайним зубом и пробелом. Начало.
                    // Assembly angles come from the first section only, which is the outer-end
                    // Source station; each pass recomputes them.
                    if (i == 0)
                    {

                        if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                        {
                            // Defaults of +1 and an even split apply when the drive side is
                            // neither of the two values checked below.
                            double leftRightPlusminusForHypoidPinion = 1;
                            double leftRightPlusminusForHypoidWheel = 1;
                            double hypootScaleCoefficientPinion = 0.5;
                            double hypootScaleCoefficientWheel = 0.5;
                            #region Определение угла между крайним зубом и пробелом
                            if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsLeft)
                            {
                                leftRightPlusminusForHypoidPinion = 1;
                                leftRightPlusminusForHypoidWheel = 1;
                                // Splits the mean transverse tooth thickness in the ratio of the
                                // drive-side half thickness to the sum of both; DriveSideIsRight
                                // uses the right half and a negative sign. Example: left 1.0 mm
                                // and right 3.0 mm with drive on the left give 0.25.
                                hypootScaleCoefficientPinion = hypoidLeftSpaceHalfThickness.Pinion / (hypoidRightSpaceHalfThickness.Pinion + hypoidLeftSpaceHalfThickness.Pinion);
                                hypootScaleCoefficientWheel = hypoidLeftSpaceHalfThickness.Wheel / (hypoidRightSpaceHalfThickness.Wheel + hypoidLeftSpaceHalfThickness.Wheel);
                            }
                            if (typeModelData.BevelHypoidDriveCoastSideType == BevelHypoidDriveCoastSideType.DriveSideIsRight)
                            {
                                leftRightPlusminusForHypoidPinion = -1;
                                leftRightPlusminusForHypoidWheel = -1;
                                hypootScaleCoefficientPinion = hypoidRightSpaceHalfThickness.Pinion / (hypoidRightSpaceHalfThickness.Pinion + hypoidLeftSpaceHalfThickness.Pinion);
                                hypootScaleCoefficientWheel = hypoidRightSpaceHalfThickness.Wheel / (hypoidRightSpaceHalfThickness.Wheel + hypoidLeftSpaceHalfThickness.Wheel);
                            }
                            // Hypoid offset angles from SpecialGeneralParamIso; the pinion takes
                            // OffsetAngleWheel_eta and the wheel takes
                            // PinionOffsetAngleInAxialPlane_zetam.
                            hypoidAdditionalRotationSectionPinion = geomParam.SpecialGeneralParamIso.OffsetAngleWheel_eta;
                            hypoidAdditionalRotationSectionWheel = geomParam.SpecialGeneralParamIso.PinionOffsetAngleInAxialPlane_zetam;
                            // Turns that share of the thickness into an angle by dividing by the
                            // mean pitch-cone radius. Example: coefficient 0.5, thickness 6 mm and
                            // radius 60 mm give 0.05 radians.
                            assemblyRotationAnglePinion = leftRightPlusminusForHypoidPinion
                                    * hypootScaleCoefficientPinion
                                    * geomParam.Thickness.MeanTransverseCircularThickness.Pinion
                                    / BevelCircularConeChordParametersCalc.ConeDistanceToRadius(geomParam.ConeDistance.MeanPitchConeDistance.Pinion,
                                        geomParam.Angles.PitchAngle.Pinion);
                            assemblyRotationAngleWheel = leftRightPlusminusForHypoidWheel
                                    * hypootScaleCoefficientWheel
                                    * geomParam.Thickness.MeanTransverseCircularThickness.Wheel
                                    / BevelCircularConeChordParametersCalc.ConeDistanceToRadius(geomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                                        geomParam.Angles.PitchAngle.Wheel);
                            #endregion
                            // Hypoid gears get no extra correction angle; their mean-point
                            // rotation enters the assembly through hypoidLeftRotationAngle
                            // instead.
                            additionalCorrectionAngleInAssemblyByCorrectionConeDistancePinion = 0.0;
                            additionalCorrectionAngleInAssemblyByCorrectionConeDistanceWheel = 0.0;
                        }
                        else
                        {
                            // Half the transverse space thickness at this station, divided by the
                            // radius at the Source cone distance, gives the angle to the middle of
                            // the space.
                            assemblyRotationAnglePinion = 0.5 * _chordParameters.Space.TransverseConeCircularThickness.Pinion
                                / BevelCircularConeChordParametersCalc.ConeDistanceToRadius(outParameters.Pinion.SourceConeDistanceParameters.ElementAt(i).Value,
                                geomParam.Angles.PitchAngle.Pinion);
                            assemblyRotationAngleWheel = 0.5 * _chordParameters.Space.TransverseConeCircularThickness.Wheel
                                / BevelCircularConeChordParametersCalc.ConeDistanceToRadius(outParameters.Wheel.SourceConeDistanceParameters.ElementAt(i).Value,
                                geomParam.Angles.PitchAngle.Wheel);
                            // Difference of the rotation magnitudes at the corrected cone distance
                            // and at the Source station. The first Source rotation is the
                            // outer-end value 0.0, so this equals the corrected rotation's
                            // magnitude.
                            additionalCorrectionAngleInAssemblyByCorrectionConeDistancePinion = Math.Abs(_rotationAnglePinion) - Math.Abs(outParameters.Pinion.SourceRotationAngleConeRadius.ElementAt(i));
                            additionalCorrectionAngleInAssemblyByCorrectionConeDistanceWheel = Math.Abs(_rotationAngleWheel) - Math.Abs(outParameters.Wheel.SourceRotationAngleConeRadius.ElementAt(i));
                        }
                        #endregion

                    }
                    // Any self-intersection ends the section loop; the retry loop then decides
                    // whether another pass runs.
                    if (selfIntersectionEvolPinion | selfIntersectionEvolWheel | selfIntersectionThrohoidPinion | selfIntersectionThrohoidWheel)
                    {
                        break;
                    }
                }
            }
            #endregion Расчет сечения

            // Maps the pinion's corrected outer cone distance to the wheel through the hypoid
            // cone-distance relation, so it must run after the pinion value is final.
            void HypoidCalculationCorrectionOuterConeDictanceWheel()
            {
                outParameters.Wheel.CorrectionPitchConeDistanceOuter = BevelOutParameters.CurrentConeDistanceWheelOfPinionBoundaryPoint(typeModelData.HypodCalcParam.HypoidWheelConeDistanceCalcType,
                    geomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                    geomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp,
                    geomParam.ConeDistance.MeanPitchConeDistance.Pinion,
                    geomParam.Angles.ShaftAngleDeparture,
                    geomParam.Angles.PitchAngle,
                    geomParam.Hypoid.HypoidOffset.DimensionV,
                    geomParam.Hypoid.HypoidOffset.DimensionH,
                    outParameters.Pinion.CorrectionPitchConeDistanceOuter);
            }
            // Inner-end counterpart: maps the pinion's corrected inner cone distance to the wheel.
            void HypoidCalculationCorrectionInnerConeDictanceWheel()
            {
                outParameters.Wheel.CorrectionPitchConeDistanceInner = BevelOutParameters.CurrentConeDistanceWheelOfPinionBoundaryPoint(typeModelData.HypodCalcParam.HypoidWheelConeDistanceCalcType,
                    geomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                    geomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp,
                    geomParam.ConeDistance.MeanPitchConeDistance.Pinion,
                    geomParam.Angles.ShaftAngleDeparture,
                    geomParam.Angles.PitchAngle,
                    geomParam.Hypoid.HypoidOffset.DimensionV,
                    geomParam.Hypoid.HypoidOffset.DimensionH,
                    outParameters.Pinion.CorrectionPitchConeDistanceInner);
            }
            // Absolute spiral rotation at the mean cone distance. It is set only for ISO hypoid
            // gears when two neighbouring stations straddle that distance, is otherwise zero, and
            // is added to the Z rotation at assembly.
            double hypoidLeftRotationAnglePinion = 0.0;
            double hypoidLeftRotationAngleWheel = 0.0;
            double lineInConeOuterInnerConeDistanceExpPinion = 0.0;                                                 // Суммарный угол поворота спирали шестерни в пределах ширины венца.
            double lineInConeOuterInnerConeDistanceExpWheel = 0.0;                                                  // Суммарный угол поворота спирали колеса в пределах ширины венца.
            // Start at 1 and drop to 0 once the spiral angle changes sign between neighbouring
            // stations. Nothing sets them back, so rotation after the first sign change is not
            // counted toward the overlap.
            double correctionSignPinion = 1.0;                                                                      // Знак поправки шестерни.
            double correctionSignWheel = 1.0;                                                                       // Знак поправки колеса.

            #region Определение углов нормали к зубу
            // Tilt of the section plane: π/2 minus the pitch angle. Example: a 30 degree pitch
            // angle gives 60 degrees. Its cosine, the sine of the pitch angle, scales the body
            // outline heights.
            outParameters.Pinion.ToothProfileRotationAroundX = 1.5707963267948966 - geomParam.Angles.PitchAngle.Pinion;
            outParameters.Wheel.ToothProfileRotationAroundX = 1.5707963267948966 - geomParam.Angles.PitchAngle.Wheel;
            #endregion Определение углов нормали к зубу

            #region Определение высиоты конусов до вершины
            // Axial height of each pitch cone from its outer cone distance and pitch angle; used
            // for station heights and assembly translations.
            outParameters.Pinion.PitchConeHeight = BevelOutParameters.PitchConeHeightCalculation(geomParam.ConeDistance.OuterPitchConeDistance.Pinion, geomParam.Angles.PitchAngle.Pinion);
            outParameters.Wheel.PitchConeHeight = BevelOutParameters.PitchConeHeightCalculation(geomParam.ConeDistance.OuterPitchConeDistance.Wheel, geomParam.Angles.PitchAngle.Wheel);
            #endregion Определение высиоты конусов до вершины

            #region Расчет длин по конусным расстояниям
            #region определение длимы конусного расстояния
            // In Corrected mode the face is extended beyond the nominal outer and inner cone
            // distances by the magnitude from MaxThicknessProfileToAdditionalConeDistance;
            // otherwise the nominal limits are used.
            if (typeModelData.AdditionalToothDimensions == BevelAdditionalToothDimensions.Corrected)
            {
                // Depth factor passed to every MaxThicknessProfileToAdditionalConeDistance call of
                // both members.
                double depthUsed = 3.0;
                if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                {
                    // CommonLinearAngle and CommonLinearAngleByWheel triple the extension of both
                    // pinion ends and of the inner wheel target; the outer wheel target is
                    // extended once.
                    double raseScale = 1.0;
                    if ((typeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonLinearAngle)
                        || (typeModelData.HypodCalcParam.EquivalentHypoidClaculationType == BevelEquivalentHypoidCalculationType.CommonLinearAngleByWheel))
                    {
                        raseScale = 3.0;
                    }
                    outParameters.Pinion.CorrectionPitchConeDistanceOuter = geomParam.ConeDistance.OuterPitchConeDistance.Pinion
                        + raseScale * Math.Abs(BevelOutParameters.MaxThicknessProfileToAdditionalConeDistance(geomParam.ConeDistance.OuterPitchConeDistance.Pinion, geomParam.Depth.OuterWholeDepth.Pinion, depthUsed));
                    outParameters.Pinion.CorrectionPitchConeDistanceInner = geomParam.ConeDistance.InnerPitchConeDistance.Pinion
                        - raseScale * Math.Abs(BevelOutParameters.MaxThicknessProfileToAdditionalConeDistance(geomParam.ConeDistance.InnerPitchConeDistance.Pinion, geomParam.Depth.InnerWholeDepth.Pinion, depthUsed));
                    // Despite their names, both targets are built from the wheel's nominal cone
                    // distances and depths; the mapped wheel limits are compared against them.
                    double outerConeDistancePinion = geomParam.ConeDistance.OuterPitchConeDistance.Wheel
                        + Math.Abs(BevelOutParameters.MaxThicknessProfileToAdditionalConeDistance(geomParam.ConeDistance.OuterPitchConeDistance.Wheel, geomParam.Depth.OuterWholeDepth.Wheel, depthUsed));
                    double innerConeDistancePinion = geomParam.ConeDistance.InnerPitchConeDistance.Wheel
                         - raseScale * Math.Abs(BevelOutParameters.MaxThicknessProfileToAdditionalConeDistance(geomParam.ConeDistance.InnerPitchConeDistance.Wheel, geomParam.Depth.InnerWholeDepth.Wheel, depthUsed));
                    // Maps the pinion limits to the wheel first. If the mapped outer wheel value
                    // falls short of its target, CorrectionConeDistancePinionEquation replaces the
                    // pinion outer value, given the target and the current value, and the wheel is
                    // mapped again. The inner end is handled likewise when the mapped value
                    // exceeds its target.
                    HypoidCalculationCorrectionOuterConeDictanceWheel();
                    HypoidCalculationCorrectionInnerConeDictanceWheel();
                    if (outParameters.Wheel.CorrectionPitchConeDistanceOuter < outerConeDistancePinion)
                    {
                        outParameters.Pinion.CorrectionPitchConeDistanceOuter = BevelOutParameters.CorrectionConeDistancePinionEquation(typeModelData.HypodCalcParam.HypoidWheelConeDistanceCalcType,
                            geomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                            geomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp,
                            geomParam.ConeDistance.MeanPitchConeDistance.Pinion,
                            geomParam.Angles.ShaftAngleDeparture,
                            geomParam.Angles.PitchAngle,
                            geomParam.Hypoid.HypoidOffset.DimensionV,
                            geomParam.Hypoid.HypoidOffset.DimensionH,
                            outerConeDistancePinion,
                            outParameters.Pinion.CorrectionPitchConeDistanceOuter);
                        HypoidCalculationCorrectionOuterConeDictanceWheel();
                    }
                    if (outParameters.Wheel.CorrectionPitchConeDistanceInner > innerConeDistancePinion)
                    {
                        outParameters.Pinion.CorrectionPitchConeDistanceInner = BevelOutParameters.CorrectionConeDistancePinionEquation(typeModelData.HypodCalcParam.HypoidWheelConeDistanceCalcType,
                            geomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                            geomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp,
                            geomParam.ConeDistance.MeanPitchConeDistance.Pinion,
                            geomParam.Angles.ShaftAngleDeparture,
                            geomParam.Angles.PitchAngle,
                            geomParam.Hypoid.HypoidOffset.DimensionV,
                            geomParam.Hypoid.HypoidOffset.DimensionH,
                            innerConeDistancePinion,
                            outParameters.Pinion.CorrectionPitchConeDistanceInner);
                        HypoidCalculationCorrectionInnerConeDictanceWheel();
                    }
                }
                else
                {
                    // Non-hypoid forms extend the pinion and give the wheel the same cone
                    // distances.
                    outParameters.Pinion.CorrectionPitchConeDistanceOuter = geomParam.ConeDistance.OuterPitchConeDistance.Pinion
                        + Math.Abs(BevelOutParameters.MaxThicknessProfileToAdditionalConeDistance(geomParam.ConeDistance.OuterPitchConeDistance.Pinion, geomParam.Depth.OuterWholeDepth.Pinion, depthUsed));
                    outParameters.Pinion.CorrectionPitchConeDistanceInner = geomParam.ConeDistance.InnerPitchConeDistance.Pinion
                        - Math.Abs(BevelOutParameters.MaxThicknessProfileToAdditionalConeDistance(geomParam.ConeDistance.InnerPitchConeDistance.Pinion, geomParam.Depth.InnerWholeDepth.Pinion, depthUsed));
                    outParameters.Wheel.CorrectionPitchConeDistanceOuter = outParameters.Pinion.CorrectionPitchConeDistanceOuter;
                    outParameters.Wheel.CorrectionPitchConeDistanceInner = outParameters.Pinion.CorrectionPitchConeDistanceInner;
                }
            }
            else
            {
                // Without correction the nominal limits are used; hypoid wheels still take mapped
                // values from the pinion limits.
                outParameters.Pinion.CorrectionPitchConeDistanceOuter = geomParam.ConeDistance.OuterPitchConeDistance.Pinion;
                outParameters.Pinion.CorrectionPitchConeDistanceInner = geomParam.ConeDistance.InnerPitchConeDistance.Pinion;
                if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                {
                    outParameters.Wheel.CorrectionPitchConeDistanceOuter = BevelOutParameters.CurrentConeDistanceWheelOfPinionBoundaryPoint(typeModelData.HypodCalcParam.HypoidWheelConeDistanceCalcType,
                        geomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                        geomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp,
                        geomParam.ConeDistance.MeanPitchConeDistance.Pinion,
                        geomParam.Angles.ShaftAngleDeparture,
                        geomParam.Angles.PitchAngle,
                        geomParam.Hypoid.HypoidOffset.DimensionV,
                        geomParam.Hypoid.HypoidOffset.DimensionH,
                        outParameters.Pinion.CorrectionPitchConeDistanceOuter);
                    outParameters.Wheel.CorrectionPitchConeDistanceInner = BevelOutParameters.CurrentConeDistanceWheelOfPinionBoundaryPoint(typeModelData.HypodCalcParam.HypoidWheelConeDistanceCalcType,
                        geomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                        geomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp,
                        geomParam.ConeDistance.MeanPitchConeDistance.Pinion,
                        geomParam.Angles.ShaftAngleDeparture,
                        geomParam.Angles.PitchAngle,
                        geomParam.Hypoid.HypoidOffset.DimensionV,
                        geomParam.Hypoid.HypoidOffset.DimensionH,
                        outParameters.Pinion.CorrectionPitchConeDistanceInner);
                }
                else
                {
                    outParameters.Wheel.CorrectionPitchConeDistanceOuter = outParameters.Pinion.CorrectionPitchConeDistanceOuter;
                    outParameters.Wheel.CorrectionPitchConeDistanceInner = outParameters.Pinion.CorrectionPitchConeDistanceInner;
                }
            }
            #endregion определение длимы конусного расстояния

            #region определение поправки на трансверсальную толщину

            // Thickness scales of the corrected outer end and inner end relative to the mean cone
            // distance, and of the inner end relative to the outer end.
            outParameters.Scale.CorrectionIncreaseScalingByThickness.Pinion = BevelAdditionalGeometricalParameters.StadartProfileTransverseScaleByConeDistanceCalculation(outParameters.Pinion.CorrectionPitchConeDistanceOuter, geomParam.ConeDistance.MeanPitchConeDistance.Pinion);
            outParameters.Scale.CorrectionIncreaseScalingByThickness.Wheel = BevelAdditionalGeometricalParameters.StadartProfileTransverseScaleByConeDistanceCalculation(outParameters.Wheel.CorrectionPitchConeDistanceOuter, geomParam.ConeDistance.MeanPitchConeDistance.Wheel);
            outParameters.Scale.CorrectionDiminishingScalingByThickness.Pinion = BevelAdditionalGeometricalParameters.StadartProfileTransverseScaleByConeDistanceCalculation(outParameters.Pinion.CorrectionPitchConeDistanceInner, geomParam.ConeDistance.MeanPitchConeDistance.Pinion);
            outParameters.Scale.CorrectionDiminishingScalingByThickness.Wheel = BevelAdditionalGeometricalParameters.StadartProfileTransverseScaleByConeDistanceCalculation(outParameters.Wheel.CorrectionPitchConeDistanceInner, geomParam.ConeDistance.MeanPitchConeDistance.Wheel);
            outParameters.Scale.CorrectionGeneralScalingByThickness.Pinion = BevelAdditionalGeometricalParameters.StadartProfileTransverseScaleByConeDistanceCalculation(outParameters.Pinion.CorrectionPitchConeDistanceInner, outParameters.Pinion.CorrectionPitchConeDistanceOuter);
            outParameters.Scale.CorrectionGeneralScalingByThickness.Wheel = BevelAdditionalGeometricalParameters.StadartProfileTransverseScaleByConeDistanceCalculation(outParameters.Wheel.CorrectionPitchConeDistanceInner, outParameters.Wheel.CorrectionPitchConeDistanceOuter);
            #endregion определение поправки на трансверсальную толщину

            // Fine stations span exactly the corrected limits, from the outer end at index 0 to
            // the inner end; rotation starts at zero at the outer end.
            currentConeDistancePinion[0] = outParameters.Pinion.CorrectionPitchConeDistanceOuter;
            currentConeDistancePinion[spiralCalculationPointsNumber - 1] = outParameters.Pinion.CorrectionPitchConeDistanceInner;
            currentConeDistanceWheel[0] = outParameters.Wheel.CorrectionPitchConeDistanceOuter;
            currentConeDistanceWheel[spiralCalculationPointsNumber - 1] = outParameters.Wheel.CorrectionPitchConeDistanceInner;
            calculationRotationAngleConeRadiusPinion[0] = 0.0;
            calculationRotationAngleConeRadiusWheel[0] = 0.0;
            #endregion Расчет длин по конусным расстояниям


            // Even step from outer to inner. Example: 105 mm outer, 75 mm inner and 31 stations
            // give 1 mm. The wheel step sets spacing only for non-hypoid forms, but both steps go
            // to SpiralCoordinateCalculation.
            double deltaConeDistancePinion = (currentConeDistancePinion[0] - currentConeDistancePinion[spiralCalculationPointsNumber - 1]) / (spiralCalculationPointsNumber - 1);
            double deltaConeDistanceWheel = (currentConeDistanceWheel[0] - currentConeDistanceWheel[spiralCalculationPointsNumber - 1]) / (spiralCalculationPointsNumber - 1);
            // First pass: fills cone distance, height, pitch radius, spiral angle and thickness
            // scale for every station.
            for (int i = 0; i < spiralCalculationPointsNumber; i++)
            {
                #region Расчет эквивалентных параметров
                //Вычисление координаты точки по оси конусного расстояния.
                if (i != 0)
                {
                    // Pinion stations always step evenly inward from the outer end.
                    currentConeDistancePinion[i] = currentConeDistancePinion[i - 1] - deltaConeDistancePinion;
                    if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                    {
                        // Hypoid wheel stations are mapped from each pinion station, so they pair
                        // point for point with the pinion and are not evenly spaced.
                        currentConeDistanceWheel[i] = BevelOutParameters.CurrentConeDistanceWheelOfPinionBoundaryPoint(typeModelData.HypodCalcParam.HypoidWheelConeDistanceCalcType,
                            geomParam.ConeDistance.MeanPitchConeDistance.Wheel,
                            geomParam.SpecialGeneralParamIso.OffsetAngleInPitchPlane_zetamp,
                            geomParam.ConeDistance.MeanPitchConeDistance.Pinion,
                            geomParam.Angles.ShaftAngleDeparture,
                            geomParam.Angles.PitchAngle,
                            geomParam.Hypoid.HypoidOffset.DimensionV,
                            geomParam.Hypoid.HypoidOffset.DimensionH,
                            currentConeDistancePinion[i]);
                    }
                    else
                    {
                        currentConeDistanceWheel[i] = currentConeDistanceWheel[i - 1] - deltaConeDistanceWheel;
                    }
                }
                //Вычисление координаты вершины зуба по высоте конусного расстояния
                heightCalculatedPinion[i] = BevelOutParameters.ConversionConeDistanceToHeight(geomParam.Angles.PitchAngle.Pinion, currentConeDistancePinion[i], outParameters.Pinion.PitchConeHeight);
                heightCalculatedWheel[i] = BevelOutParameters.ConversionConeDistanceToHeight(geomParam.Angles.PitchAngle.Wheel, currentConeDistanceWheel[i], outParameters.Wheel.PitchConeHeight);

                intermediateValuesSpiralCalculationPointsNumbePinion[i] = currentConeDistancePinion[i] * Math.Sin(geomParam.Angles.PitchAngle.Pinion);
                intermediateValuesSpiralCalculationPointsNumberWheel[i] = currentConeDistanceWheel[i] * Math.Sin(geomParam.Angles.PitchAngle.Wheel);
                // Spiral angles at the two cone distances, signed by the member spiral signs and
                // leftRightPlusminus.
                BevelDoublePair buffer = BevelOutParameters.CurrentSpiraleAngle(spiralPlusminusPinion, spiralPlusminusWheel, leftRightPlusminus, currentConeDistancePinion[i], currentConeDistanceWheel[i], geomParam, typeModelData);
                spiralAnglePinion[i] = buffer.Pinion;
                spiralAngleWheel[i] = buffer.Wheel;
                // The thickness scale of each station is what CalculationSections later reads,
                // through the Source lists, to divide the fillet radii.
                BevelScalingParameters bufferScaling = BevelOutParameters.CurrentScaling(currentConeDistancePinion[i], currentConeDistanceWheel[i], geomParam, typeModelData, additionalGeomParam);
                scalingByThicknessPinion[i] = bufferScaling.ThicknessScale.Pinion;
                scalingByThicknessWheel[i] = bufferScaling.ThicknessScale.Wheel;

                #endregion Расчет эквивалентных параметров
            }
            // Second pass: builds the spiral points. It needs the complete first-pass arrays,
            // because each step uses station i's rotation to produce station i + 1's.
            for (int i = 0; i < spiralCalculationPointsNumber; i++)
            {
                #region Определение контура зуба шестерни и колеса
                //Расчет угла поворота.
                pointConeDistancePinion = BevelOutParameters.SpiralCoordinateCalculation(deltaConeDistancePinion, intermediateValuesSpiralCalculationPointsNumbePinion[i], heightCalculatedPinion[i], calculationRotationAngleConeRadiusPinion[i], spiralAnglePinion[i], out double rotationAngleRadian);
                if (i != spiralCalculationPointsNumber - 1)
                {
                    // Accumulates, so each station holds the total rotation from the outer end;
                    // the last station has no successor to fill.
                    calculationRotationAngleConeRadiusPinion[i + 1] = calculationRotationAngleConeRadiusPinion[i] + rotationAngleRadian;
                    if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                    {
                        // For ISO hypoid gears, when the mean cone distance lies strictly between
                        // stations i and i + 1, the absolute rotation there is interpolated; exact
                        // equality with a station is skipped.
                        if (currentConeDistancePinion[i + 1] < geomParam.ConeDistance.MeanPitchConeDistance.Pinion && currentConeDistancePinion[i] > geomParam.ConeDistance.MeanPitchConeDistance.Pinion)
                        {
                            hypoidLeftRotationAnglePinion = Math.Abs(HardnessConversion.LinearInterpolation(currentConeDistancePinion[i], currentConeDistancePinion[i + 1], calculationRotationAngleConeRadiusPinion[i], calculationRotationAngleConeRadiusPinion[i + 1], geomParam.ConeDistance.MeanPitchConeDistance.Pinion));
                        }
                    }

                }
                // The wheel spiral is built the same way with its own step, radius, height and
                // spiral angle.
                pointConeDistanceWheel = BevelOutParameters.SpiralCoordinateCalculation(deltaConeDistanceWheel, intermediateValuesSpiralCalculationPointsNumberWheel[i], heightCalculatedWheel[i], calculationRotationAngleConeRadiusWheel[i], spiralAngleWheel[i], out double rotationAngleWheelRadian);
                if (i != spiralCalculationPointsNumber - 1)
                {
                    calculationRotationAngleConeRadiusWheel[i + 1] = calculationRotationAngleConeRadiusWheel[i] + rotationAngleWheelRadian;
                    if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
                    {
                        if (currentConeDistanceWheel[i + 1] < geomParam.ConeDistance.MeanPitchConeDistance.Wheel && currentConeDistanceWheel[i] > geomParam.ConeDistance.MeanPitchConeDistance.Wheel)
                        {
                            hypoidLeftRotationAngleWheel = Math.Abs(HardnessConversion.LinearInterpolation(currentConeDistanceWheel[i], currentConeDistanceWheel[i + 1], calculationRotationAngleConeRadiusWheel[i], calculationRotationAngleConeRadiusWheel[i + 1], geomParam.ConeDistance.MeanPitchConeDistance.Wheel));
                        }
                    }
                }
                // Points are appended in station order, so the list index equals the station
                // index.
                calculationspiralPathPinion.Add(new Point3D(pointConeDistancePinion[0], pointConeDistancePinion[1], pointConeDistancePinion[2]));
                calculationspiralPathWheel.Add(new Point3D(pointConeDistanceWheel[0], pointConeDistanceWheel[1], pointConeDistanceWheel[2]));

                // A sign change of the spiral angle between neighbours, ignoring NaN, zeroes the
                // correction sign from station i on.
                if (i > 0)
                {
                    if (!double.IsNaN(spiralAnglePinion[i - 1]) && !double.IsNaN(spiralAnglePinion[i]) && Math.Sign(spiralAnglePinion[i - 1]) != Math.Sign(spiralAnglePinion[i]))
                    {
                        correctionSignPinion = 0;
                    }
                    if (!double.IsNaN(spiralAngleWheel[i - 1]) && !double.IsNaN(spiralAngleWheel[i]) && Math.Sign(spiralAngleWheel[i - 1]) != Math.Sign(spiralAngleWheel[i]))
                    {
                        correctionSignWheel = 0;
                    }
                }
                // Only stations inside the nominal face [inner, outer] add their absolute rotation
                // increment, so stations added by the Corrected extension do not count.
                if (currentConeDistancePinion[i] <= geomParam.ConeDistance.OuterPitchConeDistance.Pinion
                    && currentConeDistancePinion[i] >= geomParam.ConeDistance.InnerPitchConeDistance.Pinion)
                {
                    lineInConeOuterInnerConeDistanceExpPinion += correctionSignPinion * Math.Abs(rotationAngleRadian);
                }
                if (currentConeDistanceWheel[i] <= geomParam.ConeDistance.OuterPitchConeDistance.Wheel
                    && currentConeDistanceWheel[i] >= geomParam.ConeDistance.InnerPitchConeDistance.Wheel)
                {
                    lineInConeOuterInnerConeDistanceExpWheel += correctionSignWheel * Math.Abs(rotationAngleWheelRadian);
                }
                #endregion Определение контура зуба шестерни и колеса
            }

            // Expresses total rotation as a multiple of the angular pitch 2π/z. Example: 0.2
            // radians with 10 teeth gives 0.318.
            lineInConeOuterInnerConeDistanceExpPinion *= geomParam.TeethNumber.Pinion / (2.0 * Math.PI);      //Отношение длины контактной линии при внешнем и внутреннем конусном расстоянии.
            lineInConeOuterInnerConeDistanceExpWheel *= geomParam.TeethNumber.Wheel / (2.0 * Math.PI);        //Отношение длины контактной линии при внешнем и внутреннем конусном расстоянии.
            // The smaller member value becomes RatioOverlapCoefficient; GOST and DIN overwrite it
            // later with their own formulas.
            if (lineInConeOuterInnerConeDistanceExpPinion < lineInConeOuterInnerConeDistanceExpWheel)
            {
                outParameters.OverlapCoefficients.RatioOverlapCoefficient = lineInConeOuterInnerConeDistanceExpPinion;
            }
            else
            {
                outParameters.OverlapCoefficients.RatioOverlapCoefficient = lineInConeOuterInnerConeDistanceExpWheel;
            }

            #region Расчет длин контуров
            // Cumulative 3D lengths. RealSpiralLength adds a segment only when its inner end,
            // station i, lies within the nominal face.
            pathLengthPinion[0] = 0.0;
            pathLengthWheel[0] = 0.0;
            for (int i = 1; i < spiralCalculationPointsNumber; i++)
            {
                pathLengthPinion[i] = pathLengthPinion[i - 1] + BevelOutParameters.CalcLenghtBetweenPoints(calculationspiralPathPinion[i - 1], calculationspiralPathPinion[i]);
                pathLengthWheel[i] = pathLengthWheel[i - 1] + BevelOutParameters.CalcLenghtBetweenPoints(calculationspiralPathWheel[i - 1], calculationspiralPathWheel[i]);
                if (currentConeDistancePinion[i] <= geomParam.ConeDistance.OuterPitchConeDistance.Pinion && currentConeDistancePinion[i] >= geomParam.ConeDistance.InnerPitchConeDistance.Pinion)
                {
                    outParameters.Pinion.RealSpiralLength += BevelOutParameters.CalcLenghtBetweenPoints(calculationspiralPathPinion[i - 1], calculationspiralPathPinion[i]);
                }
                if (currentConeDistanceWheel[i] <= geomParam.ConeDistance.OuterPitchConeDistance.Wheel && currentConeDistanceWheel[i] >= geomParam.ConeDistance.InnerPitchConeDistance.Wheel)
                {
                    outParameters.Wheel.RealSpiralLength += BevelOutParameters.CalcLenghtBetweenPoints(calculationspiralPathWheel[i - 1], calculationspiralPathWheel[i]);
                }
            }
            // Angular error starts at zero at the outer station.
            angularErrorPinion[0] = 0.0;
            angularErrorWheel[0] = 0.0;
            // Reference points for the angular error: origin, V at 10000 on Z, and U offset 1000
            // along X at that height; lengthLineSource is the distance from the origin to U, about
            // 10049.9.
            Point3D zerolPoint = new Point3D(0.0, 0.0, 0.0);
            Point3D zerolPointV = new Point3D(0.0, 0.0, 10000.0);
            Point3D zerolPointU = new Point3D(1000.0, 0.0, 10000.0);
            double[] initialDisplacement = new double[3];
            double initialScale = 1.0;
            double lengthLineSource = BevelOutParameters.CalcLenghtBetweenPoints(zerolPoint, zerolPointU);
            // Sign factors that flip on each spiral-angle sign change.
            double flagI = 1.0;
            double flagII = 1.0;

            #endregion Расчет длин контуров
            #region Расчет параметров контура по сечениям зуба
            // Third pass: percentage positions, angular errors and the per-station point-parameter
            // lists.
            for (int i = 0; i < spiralCalculationPointsNumber; i++)
            {
                // Percentage along each member's spiral. Example: lengths 0, 5 and 10 mm give 0,
                // 50 and 100. A zero total length yields NaN.
                double xPercent = 100.0 * pathLengthPinion[i] / pathLengthPinion.Last();
                double yPercent = 100.0 * pathLengthWheel[i] / pathLengthWheel.Last();

                // Only Sweep computes angular error. The transformations use the station's
                // rotation, tilt and spiral angle with zero displacement and unit scale.
                if (typeModelData.SweepOrLoft == BevelSweepOrLoft.Sweep)
                {
                    BevelOutParameters.ProfileTransformation transformationOptionsPinionSide = new BevelOutParameters.ProfileTransformation
                    {
                        FirstAngle = -calculationRotationAngleConeRadiusPinion[i],
                        SecondAngle = outParameters.Pinion.ToothProfileRotationAroundX,
                        ThirdAngle = spiralAnglePinion[i],
                        Displacement = initialDisplacement,
                        Scale = initialScale
                    };
                    BevelOutParameters.ProfileTransformation transformationOptionsWheelSide = new BevelOutParameters.ProfileTransformation
                    {
                        FirstAngle = -calculationRotationAngleConeRadiusWheel[i],
                        SecondAngle = outParameters.Wheel.ToothProfileRotationAroundX,
                        ThirdAngle = spiralAngleWheel[i],
                        Displacement = initialDisplacement,
                        Scale = initialScale
                    };

                    // Transverse positioning drops the spiral angle from the transformation.
                    if (typeModelData.PositionType == BevelSectionPositionType.Transverse)
                    {
                        transformationOptionsPinionSide.ThirdAngle = 0;
                        transformationOptionsWheelSide.ThirdAngle = 0;
                    }

                    // V and U are carried through each station's transformation; keeping all of
                    // them lets each step compare station i with station i - 1.
                    zerolPoint1.Add(BevelOutParameters.TransformationProfileCoordinate(zerolPointV, transformationOptionsPinionSide));
                    zerolPoint2.Add(BevelOutParameters.TransformationProfileCoordinate(zerolPointV, transformationOptionsWheelSide));
                    zerolPoint3.Add(BevelOutParameters.TransformationProfileCoordinate(zerolPointU, transformationOptionsPinionSide));
                    zerolPoint4.Add(BevelOutParameters.TransformationProfileCoordinate(zerolPointU, transformationOptionsWheelSide));

                    // Station 0 keeps its zero error; steps begin at the second station.
                    if (i > 0)
                    {
                        #region Расчет смещения при повороте в зависимости от спирали
                        // Chord between consecutive transformed U points and its angle from
                        // CalcLineAndPlaneAngle against the origin, previous V and previous U. The
                        // angle is folded to at most π/2 so its cosine is not negative.
                        double custLength = BevelOutParameters.CalcLenghtBetweenPoints(zerolPoint3[i - 1], zerolPoint3[i]);
                        double cust = BevelOutParameters.CalcLineAndPlaneAngle(zerolPoint3[i], zerolPoint3[i - 1], zerolPoint, zerolPoint1[i - 1], zerolPoint3[i - 1]);
                        if (cust > Math.PI / 2.0)
                        {
                            cust = Math.PI - cust;
                        }

                        double custRealLength = custLength * Math.Cos(cust);

                        // Same reduction for the line from the origin to the current U point.
                        double collinearityRealLength = BevelOutParameters.CalcLenghtBetweenPoints(zerolPoint, zerolPoint3[i]);
                        double collinearityCust = BevelOutParameters.CalcLineAndPlaneAngle(zerolPoint, zerolPoint3[i], zerolPoint, zerolPoint1[i - 1], zerolPoint3[i - 1]);
                        if (collinearityCust > Math.PI / 2.0)
                        {
                            collinearityCust = Math.PI - collinearityCust;
                        }

                        double collinearityLine = collinearityRealLength * Math.Cos(collinearityCust);

                        // CalcCosInProjection combines the reference length, the reduced chord and
                        // the reduced origin line; the arctangent of chord times that result over
                        // the reference length gives the step angle.
                        double spirTaLength = BevelOutParameters.CalcCosInProjection(lengthLineSource, custRealLength, collinearityLine);

                        double spirTa = Math.Atan(custRealLength * spirTaLength / lengthLineSource);

                        // A NaN step keeps the previous error. Otherwise the step is added with
                        // flagI, which flips whenever the spiral angle changes sign. If either
                        // spiral angle is NaN while the step is valid, the entry keeps its array
                        // default of zero.
                        if (double.IsNaN(spirTa))
                        {
                            angularErrorPinion[i] = angularErrorPinion[i - 1] + 0.0;
                        }
                        else if (!double.IsNaN(spiralAnglePinion[i - 1]) && !double.IsNaN(spiralAnglePinion[i]))
                        {
                            if (Math.Sign(spiralAnglePinion[i - 1]) != Math.Sign(spiralAnglePinion[i]))
                            {
                                flagI *= -1.0;
                            }
                            angularErrorPinion[i] = angularErrorPinion[i - 1] + flagI * spirTa;
                        }

                        #endregion Расчет смещения при повороте в зависимости от спирали
                        #region Расчет смещения при повороте в зависимости от спирали
                        // Same construction for the wheel, with point lists 2 and 4 and flagII.
                        double custLength1 = BevelOutParameters.CalcLenghtBetweenPoints(zerolPoint4[i - 1], zerolPoint4[i]);

                        double cust1 = BevelOutParameters.CalcLineAndPlaneAngle(zerolPoint4[i], zerolPoint4[i - 1], zerolPoint, zerolPoint2[i - 1], zerolPoint4[i - 1]);
                        if (cust1 > Math.PI / 2.0)
                        {
                            cust1 = Math.PI - cust1;
                        }

                        double custRealLength1 = custLength1 * Math.Cos(cust1);

                        double collinearityRealLength1 = BevelOutParameters.CalcLenghtBetweenPoints(zerolPoint, zerolPoint4[i]);

                        double collinearityCust1 = BevelOutParameters.CalcLineAndPlaneAngle(zerolPoint, zerolPoint4[i], zerolPoint, zerolPoint2[i - 1], zerolPoint4[i - 1]);
                        if (collinearityCust1 > Math.PI / 2.0)
                        {
                            collinearityCust1 = Math.PI - collinearityCust1;
                        }

                        double collinearityLine1 = collinearityRealLength1 * Math.Cos(collinearityCust1);

                        double spirTaLength1 = BevelOutParameters.CalcCosInProjection(lengthLineSource, custRealLength1, collinearityLine1);
                        double spirTa1 = Math.Atan(custRealLength1 * spirTaLength1 / lengthLineSource);

                        if (double.IsNaN(spirTa1))
                        {
                            angularErrorWheel[i] = angularErrorWheel[i - 1] + 0.0;
                        }
                        else if (!double.IsNaN(spiralAngleWheel[i - 1]) && !double.IsNaN(spiralAngleWheel[i]))
                        {
                            if (Math.Sign(spiralAngleWheel[i - 1]) != Math.Sign(spiralAngleWheel[i]))
                            {
                                flagII *= -1.0;
                            }
                            angularErrorWheel[i] = angularErrorWheel[i - 1] + flagII * spirTa1;
                        }
                        #endregion Расчет смещения при повороте в зависимости от спирали
                    }
                }
                else
                {
                    // Non-Sweep modes record zero angular error everywhere.
                    angularErrorPinion[i] = 0.0;
                    angularErrorWheel[i] = 0.0;
                }
                // Each entry pairs a station value with the pinion or wheel percentage position.
                currentToothThicknessPinionDividedByConeDistancePinion.Add(new AdditionalPointParameters
                {
                    Value = scalingByThicknessPinion[i],
                    PositionPercent = xPercent
                });
                currentToothThicknessWheelDividedByConeDistanceWheel.Add(new AdditionalPointParameters
                {
                    Value = scalingByThicknessWheel[i],
                    PositionPercent = yPercent
                });
                // Angular errors are divided by KoefPi, and the wheel's sign is opposite to the
                // pinion's.
                paramIsZerotPinion.Add(new AdditionalPointParameters
                {
                    Value = leftRightPlusminus * angularErrorPinion[i] / KoefPi,
                    PositionPercent = xPercent
                });
                paramIsZerotWheel.Add(new AdditionalPointParameters
                {
                    Value = -leftRightPlusminus * angularErrorWheel[i] / KoefPi,
                    PositionPercent = yPercent
                });
                // Cone distance lists use the same percentages, so Source cone-distance and scale
                // entries at one index describe the same station.
                currentConeDistancePinionList.Add(new AdditionalPointParameters
                {
                    Value = currentConeDistancePinion[i],
                    PositionPercent = xPercent
                });
                currentConeDistanceWheelList.Add(new AdditionalPointParameters
                {
                    Value = currentConeDistanceWheel[i],
                    PositionPercent = yPercent
                });
            }
            #endregion

            //Для sourcses значения  шестерня значения разделяются по сечению. Это сделано с целью простоты заполнения данных.
            outParameters.Pinion.SourceSpiralAngle.Add(spiralAnglePinion.First());
            outParameters.Wheel.SourceSpiralAngle.Add(spiralAngleWheel.First());
            // Rotation entry 0 is the outer-end value 0.0; CalculationSections subtracts this
            // Source rotation when it forms the first section's correction angle.
            outParameters.Pinion.SourceRotationAngleConeRadius.Add(calculationRotationAngleConeRadiusPinion.First());
            outParameters.Wheel.SourceRotationAngleConeRadius.Add(calculationRotationAngleConeRadiusWheel.First());
            outParameters.Pinion.SourceScalingByThicknessPointParameters.Add(currentToothThicknessPinionDividedByConeDistancePinion.First());
            outParameters.Wheel.SourceScalingByThicknessPointParameters.Add(currentToothThicknessWheelDividedByConeDistanceWheel.First());
            outParameters.Pinion.SourceConeDistanceParameters.Add(currentConeDistancePinionList.First());
            outParameters.Wheel.SourceConeDistanceParameters.Add(currentConeDistanceWheelList.First());

            // Spiral forms under any of the three standards add interior stations every
            // multiplyingFactor fine stations. Example: spiralPointsNumber 4 and multiplyingFactor
            // 3 add indices 2, 5 and 8, so 12 fine stations give Source indices 0, 2, 5, 8 and 11.
            // Otherwise only outer and inner stations remain, giving two sections.
            if ((typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType != BevelToothFormType.Straight)
                        || (typeModelData.StadardType == BevelFormCalcStandard.Gost19624_74_19326_73 && typeModelData.FormTypeGost != BevelFormGostType.Straight)
                        || (typeModelData.StadardType == BevelFormCalcStandard.Din3971 && typeModelData.FormTypeDin != BevelFormDinType.Straight))
            {
                for (int pinion = 1; pinion < spiralPointsNumber; pinion++)
                {
                    outParameters.Pinion.SourceSpiralAngle.Add(spiralAnglePinion[pinion * multiplyingFactor - 1]);
                    outParameters.Wheel.SourceSpiralAngle.Add(spiralAngleWheel[pinion * multiplyingFactor - 1]);
                    outParameters.Pinion.SourceRotationAngleConeRadius.Add(calculationRotationAngleConeRadiusPinion[pinion * multiplyingFactor - 1]);
                    outParameters.Wheel.SourceRotationAngleConeRadius.Add(calculationRotationAngleConeRadiusWheel[pinion * multiplyingFactor - 1]);
                    outParameters.Pinion.SourceScalingByThicknessPointParameters.Add(currentToothThicknessPinionDividedByConeDistancePinion[pinion * multiplyingFactor - 1]);
                    outParameters.Wheel.SourceScalingByThicknessPointParameters.Add(currentToothThicknessWheelDividedByConeDistanceWheel[pinion * multiplyingFactor - 1]);
                    outParameters.Pinion.SourceConeDistanceParameters.Add(currentConeDistancePinionList[pinion * multiplyingFactor - 1]);
                    outParameters.Wheel.SourceConeDistanceParameters.Add(currentConeDistanceWheelList[pinion * multiplyingFactor - 1]);
                }
            }
            // The inner-end station closes every Source list.
            outParameters.Pinion.SourceSpiralAngle.Add(spiralAnglePinion.Last());
            outParameters.Wheel.SourceSpiralAngle.Add(spiralAngleWheel.Last());
            outParameters.Pinion.SourceRotationAngleConeRadius.Add(calculationRotationAngleConeRadiusPinion.Last());
            outParameters.Wheel.SourceRotationAngleConeRadius.Add(calculationRotationAngleConeRadiusWheel.Last());
            outParameters.Pinion.SourceScalingByThicknessPointParameters.Add(currentToothThicknessPinionDividedByConeDistancePinion.Last());
            outParameters.Wheel.SourceScalingByThicknessPointParameters.Add(currentToothThicknessWheelDividedByConeDistanceWheel.Last());
            outParameters.Pinion.SourceConeDistanceParameters.Add(currentConeDistancePinionList.Last());
            outParameters.Wheel.SourceConeDistanceParameters.Add(currentConeDistanceWheelList.Last());

            // Расчет зуба через сечение
            // Пересчет сечений до 3-х раз
            selfIntersectionThrohoidPinion = false;
            // Flags are reset before the retry loop; the by-radius flags start true, so the first
            // pass tries the by-radius fillet.
            selfIntersectionThrohoidWheel = false;
            selfIntersectionEvolPinion = false;
            selfIntersectionEvolWheel = false;
            claculationByRadiusIsSuccessfulPinion = true;
            claculationByRadiusIsSuccessfulWheel = true;
            // Up to three passes. Each clears the intersection flags and output sections but keeps
            // the by-radius flags. The loop ends once both by-radius calculations succeeded or no
            // fillet self-intersection remains; after the third pass the last pass's results stay.
            for (int i = 0; i <= 2; i++)
            {
                selfIntersectionThrohoidPinion = false;
                selfIntersectionThrohoidWheel = false;
                selfIntersectionEvolPinion = false;
                selfIntersectionEvolWheel = false;
                // Output sections and spiral path are cleared so a retry pass does not append to
                // the previous pass's points.
                outParameters.Pinion.CorrectionSpiralPath.Clear();
                outParameters.Wheel.CorrectionSpiralPath.Clear();
                outParameters.Pinion.Sections.Clear();
                outParameters.Wheel.Sections.Clear();
                // Besides the sections, each run rewrites the assembly angles, fillet radii and
                // fillet radius coefficients from its sections.
                CalculationSections();
                if ((claculationByRadiusIsSuccessfulPinion && claculationByRadiusIsSuccessfulWheel)
                    || (!selfIntersectionThrohoidPinion && !selfIntersectionThrohoidWheel))
                {
                    break;
                }
            }

            #region Расчет торцового контура зуба



            // Hypoid offset is copied into the output for every form.
            outParameters.HypoidOffset = geomParam.Hypoid.HypoidOffset;
            // Half whole depths extend the ends of the body outline: innerAddendun and
            // innerAddendun1 read the outer whole depth, outerDedendum and outerDedendum1 the
            // inner one.
            double innerAddendun = 0.5 * geomParam.Depth.OuterWholeDepth.Pinion;
            double outerDedendum = 0.5 * geomParam.Depth.InnerWholeDepth.Pinion;
            double innerAddendun1 = 0.5 * geomParam.Depth.OuterWholeDepth.Wheel;
            double outerDedendum1 = 0.5 * geomParam.Depth.InnerWholeDepth.Wheel;
            // NonCreate removes the extension, so the outline ends exactly at the root corners.
            if (typeModelData.AdditionalConeDimensions == BevelAdditionalConeDimensions.NonCreate)
            {
                innerAddendun = 0.0;
                outerDedendum = 0.0;
                innerAddendun1 = 0.0;
                outerDedendum1 = 0.0;
            }

            // Depths are multiplied by the cosine of ToothProfileRotationAroundX, which equals the
            // sine of the pitch angle, to give heights in the outline.
            double outerAddendumPinionScaled = geomParam.Depth.OuterAddendum.Pinion * Math.Cos(outParameters.Pinion.ToothProfileRotationAroundX);
            double outerAddendumWheelScaled = geomParam.Depth.OuterAddendum.Wheel * Math.Cos(outParameters.Wheel.ToothProfileRotationAroundX);
            double outerWholeDepthPinionScaled = geomParam.Depth.OuterWholeDepth.Pinion * Math.Cos(outParameters.Pinion.ToothProfileRotationAroundX);
            double outerWholeDepthWheelScaled = geomParam.Depth.OuterWholeDepth.Wheel * Math.Cos(outParameters.Wheel.ToothProfileRotationAroundX);

            // Height change along the face cone: half the difference of outer and inner tip
            // diameters over the tangent of the face angle. Example: 100 and 80 mm at 45 degrees
            // give 10 mm. The root pair does the same with root diameters and root angle.
            double outerToothThicknessPinion = 0.5 * (geomParam.Diameters.OutsideDiameterOfAddendumDae.Pinion - geomParam.Diameters.InsideDiameterOfAddendumDai.Pinion) / Math.Tan(geomParam.Angles.FaceAngle.Pinion);
            double outerToothThicknessWheel = 0.5 * (geomParam.Diameters.OutsideDiameterOfAddendumDae.Wheel - geomParam.Diameters.InsideDiameterOfAddendumDai.Wheel) / Math.Tan(geomParam.Angles.FaceAngle.Wheel);
            double innerToothThicknessPinion = 0.5 * (geomParam.Diameters.OutsideDiameterOfDedendumDfe.Pinion - geomParam.Diameters.InsideDiameterOfDedendumDfi.Pinion) / Math.Tan(geomParam.Angles.RootAngle.Pinion);
            double innerToothThicknessWheel = 0.5 * (geomParam.Diameters.OutsideDiameterOfDedendumDfe.Wheel - geomParam.Diameters.InsideDiameterOfDedendumDfi.Wheel) / Math.Tan(geomParam.Angles.RootAngle.Wheel);

            // Точки торцового контура шестерни (радиус, высота)
            double[] axisOuterPointPinion = new double[2];
            double[] axisInnerPointPinion = new double[2];
            double[] innerDedendumPointPinion = new double[2];
            double[] innerAddendumPointPinion = new double[2];
            double[] outerAddendumPointPinion = new double[2];
            double[] outerDedendumPointPinion = new double[2];

            // Outline points are (radius, height). The outer tip corner sits at half Dae, and the
            // inner tip corner is higher by the face-cone drop. The outer root corner lies one
            // scaled whole depth below the outer tip, and the inner root corner is higher by the
            // root-cone drop. Two axis points sit at radius zero at the root-corner heights.
            outerAddendumPointPinion[0] = 0.5 * geomParam.Diameters.OutsideDiameterOfAddendumDae.Pinion;
            outerAddendumPointPinion[1] = outerAddendumPinionScaled;
            innerAddendumPointPinion[0] = 0.5 * geomParam.Diameters.InsideDiameterOfAddendumDai.Pinion;
            innerAddendumPointPinion[1] = outerAddendumPointPinion[1] + outerToothThicknessPinion;
            outerDedendumPointPinion[0] = 0.5 * geomParam.Diameters.OutsideDiameterOfDedendumDfe.Pinion;
            outerDedendumPointPinion[1] = outerAddendumPointPinion[1] - outerWholeDepthPinionScaled;
            innerDedendumPointPinion[0] = 0.5 * geomParam.Diameters.InsideDiameterOfDedendumDfi.Pinion;
            innerDedendumPointPinion[1] = outerDedendumPointPinion[1] + innerToothThicknessPinion;
            axisOuterPointPinion[0] = 0.0;
            axisOuterPointPinion[1] = outerDedendumPointPinion[1];
            axisInnerPointPinion[0] = 0.0;
            axisInnerPointPinion[1] = innerDedendumPointPinion[1];

            // Moves the inner root corner and inner axis point by AdditionalDimentionCoordinateXZ
            // of outerDedendum, and the outer root corner and outer axis point by that of
            // innerAddendun. The axis points take only the height part, so they stay at radius
            // zero.
            innerDedendumPointPinion[0] -= BevelOutParameters.AdditionalDimentionCoordinateXZ(outerDedendum, outParameters.Pinion.ToothProfileRotationAroundX)[0];
            innerDedendumPointPinion[1] -= BevelOutParameters.AdditionalDimentionCoordinateXZ(outerDedendum, outParameters.Pinion.ToothProfileRotationAroundX)[1];
            axisInnerPointPinion[1] -= BevelOutParameters.AdditionalDimentionCoordinateXZ(outerDedendum, outParameters.Pinion.ToothProfileRotationAroundX)[1];
            outerDedendumPointPinion[0] -= BevelOutParameters.AdditionalDimentionCoordinateXZ(innerAddendun, outParameters.Pinion.ToothProfileRotationAroundX)[0];
            outerDedendumPointPinion[1] -= BevelOutParameters.AdditionalDimentionCoordinateXZ(innerAddendun, outParameters.Pinion.ToothProfileRotationAroundX)[1];
            axisOuterPointPinion[1] -= BevelOutParameters.AdditionalDimentionCoordinateXZ(innerAddendun, outParameters.Pinion.ToothProfileRotationAroundX)[1];

            // Six segments, each starting where the previous one ended: axis, top, inner, cone,
            // outer and bottom, stored as (0, radius, height).
            outParameters.Pinion.BodyProfilePoints.AxisLineSegment1.Add(new Point3D(0.0, axisOuterPointPinion[0], axisOuterPointPinion[1]));
            outParameters.Pinion.BodyProfilePoints.AxisLineSegment1.Add(new Point3D(0.0, axisInnerPointPinion[0], axisInnerPointPinion[1]));
            outParameters.Pinion.BodyProfilePoints.TopLineSegment2.Add(new Point3D(outParameters.Pinion.BodyProfilePoints.AxisLineSegment1.Last()));
            outParameters.Pinion.BodyProfilePoints.TopLineSegment2.Add(new Point3D(0.0, innerDedendumPointPinion[0], innerDedendumPointPinion[1]));
            outParameters.Pinion.BodyProfilePoints.InnerLineSegment3.Add(new Point3D(outParameters.Pinion.BodyProfilePoints.TopLineSegment2.Last()));
            #region Чамфер торца шестерни
            // With chamfers enabled, the inner and outer pinion chamfers are read from the Pinion
            // and PinionRight settings. Offset 1 is FirstOffset. Offset 2 is SecondOffset, or
            // offset 1 times the tangent of Angle with Angle multiplied by KoefPi first. A zero
            // angle leaves offset 2 unchanged.
            if (Data.PositioningInput.ChamferParameters.Enabled)
            {
                outParameters.Chamfer.InnerChamferOffset1.Pinion = (double)Data.PositioningInput.ChamferParameters.Pinion.FirstOffset;
                if (Data.PositioningInput.ChamferParameters.Pinion.ChamferType == ChamferType.OffsetAndAngle)
                {
                    if ((double)Data.PositioningInput.ChamferParameters.Pinion.Angle != 0.0)
                    {
                        outParameters.Chamfer.InnerChamferOffset2.Pinion = outParameters.Chamfer.InnerChamferOffset1.Pinion * Math.Tan((double)Data.PositioningInput.ChamferParameters.Pinion.Angle * KoefPi);
                    }
                }
                else
                {
                    outParameters.Chamfer.InnerChamferOffset2.Pinion = (double)Data.PositioningInput.ChamferParameters.Pinion.SecondOffset;
                }

                outParameters.Chamfer.OuterChamferOffset1.Pinion = (double)Data.PositioningInput.ChamferParameters.PinionRight.Parameters.FirstOffset;
                if (Data.PositioningInput.ChamferParameters.PinionRight.Parameters.ChamferType == ChamferType.OffsetAndAngle)
                {
                    if ((double)Data.PositioningInput.ChamferParameters.PinionRight.Parameters.Angle != 0.0)
                    {
                        outParameters.Chamfer.OuterChamferOffset2.Pinion = outParameters.Chamfer.OuterChamferOffset1.Pinion * Math.Tan((double)Data.PositioningInput.ChamferParameters.PinionRight.Parameters.Angle * KoefPi);
                    }
                }
                else
                {
                    outParameters.Chamfer.OuterChamferOffset2.Pinion = (double)Data.PositioningInput.ChamferParameters.PinionRight.Parameters.SecondOffset;
                }

                // The cone segment gets four points, each either a ChamferOffsetPointCoordinate
                // result or the plain corner: inner vertical, inner horizontal, outer horizontal
                // and outer vertical, in that order.
                if (outParameters.Chamfer.InnerChamferOffset1.Pinion != 0.0)
                {
                    double[] chamferPoint = BevelOutParameters.BevelChamfer.ChamferOffsetPointCoordinate(BevelOutParameters.OuterInner.Inner, BevelOutParameters.HorVer.Vertical, innerDedendumPointPinion, innerAddendumPointPinion, outParameters.Chamfer.InnerChamferOffset2.Pinion);
                    outParameters.Pinion.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, chamferPoint[0], chamferPoint[1]));
                }
                else
                {
                    outParameters.Pinion.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, innerAddendumPointPinion[0], innerAddendumPointPinion[1]));
                }

                if (outParameters.Chamfer.InnerChamferOffset2.Pinion != 0.0)
                {
                    double[] chamferPoint = BevelOutParameters.BevelChamfer.ChamferOffsetPointCoordinate(BevelOutParameters.OuterInner.Inner, BevelOutParameters.HorVer.Horizontal, innerAddendumPointPinion, outerAddendumPointPinion, outParameters.Chamfer.InnerChamferOffset1.Pinion);
                    outParameters.Pinion.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, chamferPoint[0], chamferPoint[1]));
                }
                else
                {
                    outParameters.Pinion.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, innerAddendumPointPinion[0], innerAddendumPointPinion[1]));
                }

                if (outParameters.Chamfer.OuterChamferOffset1.Pinion != 0.0)
                {
                    double[] chamferPoint = BevelOutParameters.BevelChamfer.ChamferOffsetPointCoordinate(BevelOutParameters.OuterInner.Outer, BevelOutParameters.HorVer.Horizontal, innerAddendumPointPinion, outerAddendumPointPinion, outParameters.Chamfer.OuterChamferOffset1.Pinion);
                    outParameters.Pinion.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, chamferPoint[0], chamferPoint[1]));
                }
                else
                {
                    outParameters.Pinion.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, outerAddendumPointPinion[0], outerAddendumPointPinion[1]));
                }

                if (outParameters.Chamfer.OuterChamferOffset2.Pinion != 0.0)
                {
                    double[] chamferPoint = BevelOutParameters.BevelChamfer.ChamferOffsetPointCoordinate(BevelOutParameters.OuterInner.Outer, BevelOutParameters.HorVer.Vertical, outerAddendumPointPinion, outerDedendumPointPinion, outParameters.Chamfer.OuterChamferOffset2.Pinion);
                    outParameters.Pinion.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, chamferPoint[0], chamferPoint[1]));
                }
                else
                {
                    outParameters.Pinion.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, outerAddendumPointPinion[0], outerAddendumPointPinion[1]));
                }
            }
            else
            {
                // Without chamfers the cone segment is just the inner and outer tip corners.
                outParameters.Pinion.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, innerAddendumPointPinion[0], innerAddendumPointPinion[1]));
                outParameters.Pinion.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, outerAddendumPointPinion[0], outerAddendumPointPinion[1]));
            }
            #endregion Чамфер торца шестерни
            // Inner and outer segments attach to the first and last cone points, so the outline
            // follows any chamfer; the bottom segment returns to the first axis point and closes
            // the loop.
            outParameters.Pinion.BodyProfilePoints.InnerLineSegment3.Add(new Point3D(outParameters.Pinion.BodyProfilePoints.ConeLineSegment4.First()));
            outParameters.Pinion.BodyProfilePoints.OuterLineSegment5.Add(new Point3D(outParameters.Pinion.BodyProfilePoints.ConeLineSegment4.Last()));
            outParameters.Pinion.BodyProfilePoints.OuterLineSegment5.Add(new Point3D(0.0, outerDedendumPointPinion[0], outerDedendumPointPinion[1]));
            outParameters.Pinion.BodyProfilePoints.BottomLineSegment6.Add(new Point3D(outParameters.Pinion.BodyProfilePoints.OuterLineSegment5.Last()));
            outParameters.Pinion.BodyProfilePoints.BottomLineSegment6.Add(new Point3D(outParameters.Pinion.BodyProfilePoints.AxisLineSegment1.First()));

            #region Обработка колеса
            // Точки торцового контура колеса (радиус, высота)
            double[] axisOuterPointWheel = new double[2];
            // The wheel outline uses the same construction with wheel diameters, angles, depths
            // and its own extension lengths.
            double[] axisInnerPointWheel = new double[2];
            double[] innerDedendumPointWheel = new double[2];
            double[] innerAddendumPointWheel = new double[2];
            double[] outerAddendumPointWheel = new double[2];
            double[] outerDedendumPointWheel = new double[2];

            outerAddendumPointWheel[0] = 0.5 * geomParam.Diameters.OutsideDiameterOfAddendumDae.Wheel;
            outerAddendumPointWheel[1] = outerAddendumWheelScaled;
            innerAddendumPointWheel[0] = 0.5 * geomParam.Diameters.InsideDiameterOfAddendumDai.Wheel;
            innerAddendumPointWheel[1] = outerAddendumPointWheel[1] + outerToothThicknessWheel;
            outerDedendumPointWheel[0] = 0.5 * geomParam.Diameters.OutsideDiameterOfDedendumDfe.Wheel;
            outerDedendumPointWheel[1] = outerAddendumPointWheel[1] - outerWholeDepthWheelScaled;
            innerDedendumPointWheel[0] = 0.5 * geomParam.Diameters.InsideDiameterOfDedendumDfi.Wheel;
            innerDedendumPointWheel[1] = outerDedendumPointWheel[1] + innerToothThicknessWheel;
            axisOuterPointWheel[0] = 0.0;
            axisOuterPointWheel[1] = outerDedendumPointWheel[1];
            axisInnerPointWheel[0] = 0.0;
            axisInnerPointWheel[1] = innerDedendumPointWheel[1];

            innerDedendumPointWheel[0] -= BevelOutParameters.AdditionalDimentionCoordinateXZ(outerDedendum1, outParameters.Wheel.ToothProfileRotationAroundX)[0];
            innerDedendumPointWheel[1] -= BevelOutParameters.AdditionalDimentionCoordinateXZ(outerDedendum1, outParameters.Wheel.ToothProfileRotationAroundX)[1];
            axisInnerPointWheel[1] -= BevelOutParameters.AdditionalDimentionCoordinateXZ(outerDedendum1, outParameters.Wheel.ToothProfileRotationAroundX)[1];
            outerDedendumPointWheel[0] -= BevelOutParameters.AdditionalDimentionCoordinateXZ(innerAddendun1, outParameters.Wheel.ToothProfileRotationAroundX)[0];
            outerDedendumPointWheel[1] -= BevelOutParameters.AdditionalDimentionCoordinateXZ(innerAddendun1, outParameters.Wheel.ToothProfileRotationAroundX)[1];
            axisOuterPointWheel[1] -= BevelOutParameters.AdditionalDimentionCoordinateXZ(innerAddendun1, outParameters.Wheel.ToothProfileRotationAroundX)[1];
            outParameters.Wheel.BodyProfilePoints.AxisLineSegment1.Add(new Point3D(0.0, axisOuterPointWheel[0], axisOuterPointWheel[1]));
            outParameters.Wheel.BodyProfilePoints.AxisLineSegment1.Add(new Point3D(0.0, axisInnerPointWheel[0], axisInnerPointWheel[1]));
            outParameters.Wheel.BodyProfilePoints.TopLineSegment2.Add(new Point3D(outParameters.Wheel.BodyProfilePoints.AxisLineSegment1.Last()));
            outParameters.Wheel.BodyProfilePoints.TopLineSegment2.Add(new Point3D(0.0, innerDedendumPointWheel[0], innerDedendumPointWheel[1]));
            outParameters.Wheel.BodyProfilePoints.InnerLineSegment3.Add(new Point3D(outParameters.Wheel.BodyProfilePoints.TopLineSegment2.Last()));

            #region Чамфер на колесе
            // Wheel chamfers read the Gear and GearRight settings with the same rules as the
            // pinion.
            if (Data.PositioningInput.ChamferParameters.Enabled)
            {
                outParameters.Chamfer.InnerChamferOffset1.Wheel = (double)Data.PositioningInput.ChamferParameters.Gear.FirstOffset;
                if (Data.PositioningInput.ChamferParameters.Gear.ChamferType == ChamferType.OffsetAndAngle)
                {
                    if ((double)Data.PositioningInput.ChamferParameters.Gear.Angle != 0.0)
                    {
                        outParameters.Chamfer.InnerChamferOffset2.Wheel = outParameters.Chamfer.InnerChamferOffset1.Wheel * Math.Tan((double)Data.PositioningInput.ChamferParameters.Gear.Angle * KoefPi);
                    }
                }
                else
                {
                    outParameters.Chamfer.InnerChamferOffset2.Wheel = (double)Data.PositioningInput.ChamferParameters.Gear.SecondOffset;
                }

                outParameters.Chamfer.OuterChamferOffset1.Wheel = (double)Data.PositioningInput.ChamferParameters.GearRight.Parameters.FirstOffset;
                if (Data.PositioningInput.ChamferParameters.GearRight.Parameters.ChamferType == ChamferType.OffsetAndAngle)
                {
                    if ((double)Data.PositioningInput.ChamferParameters.GearRight.Parameters.Angle != 0.0)
                    {
                        outParameters.Chamfer.OuterChamferOffset2.Wheel = outParameters.Chamfer.OuterChamferOffset1.Wheel * Math.Tan((double)Data.PositioningInput.ChamferParameters.GearRight.Parameters.Angle * KoefPi);
                    }
                }
                else
                {
                    outParameters.Chamfer.OuterChamferOffset2.Wheel = (double)Data.PositioningInput.ChamferParameters.GearRight.Parameters.SecondOffset;
                }

                if (outParameters.Chamfer.InnerChamferOffset1.Wheel != 0.0)
                {
                    double[] chamferPoint = BevelOutParameters.BevelChamfer.ChamferOffsetPointCoordinate(BevelOutParameters.OuterInner.Inner, BevelOutParameters.HorVer.Vertical, innerDedendumPointWheel, innerAddendumPointWheel, outParameters.Chamfer.InnerChamferOffset2.Wheel);
                    outParameters.Wheel.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, chamferPoint[0], chamferPoint[1]));
                }
                else
                {
                    outParameters.Wheel.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, innerAddendumPointWheel[0], innerAddendumPointWheel[1]));
                }


                if (outParameters.Chamfer.InnerChamferOffset2.Wheel != 0.0)
                {
                    double[] chamferPoint = BevelOutParameters.BevelChamfer.ChamferOffsetPointCoordinate(BevelOutParameters.OuterInner.Inner, BevelOutParameters.HorVer.Horizontal, innerAddendumPointWheel, outerAddendumPointWheel, outParameters.Chamfer.InnerChamferOffset1.Wheel);
                    outParameters.Wheel.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, chamferPoint[0], chamferPoint[1]));
                }
                else
                {
                    outParameters.Wheel.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, innerAddendumPointWheel[0], innerAddendumPointWheel[1]));
                }

                if (outParameters.Chamfer.OuterChamferOffset1.Wheel != 0.0)
                {
                    double[] chamferPoint = BevelOutParameters.BevelChamfer.ChamferOffsetPointCoordinate(BevelOutParameters.OuterInner.Outer, BevelOutParameters.HorVer.Horizontal, innerAddendumPointWheel, outerAddendumPointWheel, outParameters.Chamfer.OuterChamferOffset1.Wheel);
                    outParameters.Wheel.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, chamferPoint[0], chamferPoint[1]));
                }
                else
                {
                    outParameters.Wheel.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, outerAddendumPointWheel[0], outerAddendumPointWheel[1]));
                }

                if (outParameters.Chamfer.OuterChamferOffset2.Wheel != 0.0)
                {
                    double[] chamferPoint = BevelOutParameters.BevelChamfer.ChamferOffsetPointCoordinate(BevelOutParameters.OuterInner.Outer, BevelOutParameters.HorVer.Vertical, outerAddendumPointWheel, outerDedendumPointWheel, outParameters.Chamfer.OuterChamferOffset2.Wheel);
                    outParameters.Wheel.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, chamferPoint[0], chamferPoint[1]));
                }
                else
                {
                    outParameters.Wheel.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, outerAddendumPointWheel[0], outerAddendumPointWheel[1]));
                }
            }
            else
            {
                outParameters.Wheel.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, innerAddendumPointWheel[0], innerAddendumPointWheel[1]));
                outParameters.Wheel.BodyProfilePoints.ConeLineSegment4.Add(new Point3D(0.0, outerAddendumPointWheel[0], outerAddendumPointWheel[1]));
            }
            #endregion Чамфер на колесе

            outParameters.Wheel.BodyProfilePoints.InnerLineSegment3.Add(new Point3D(outParameters.Wheel.BodyProfilePoints.ConeLineSegment4.First()));
            outParameters.Wheel.BodyProfilePoints.OuterLineSegment5.Add(new Point3D(outParameters.Wheel.BodyProfilePoints.ConeLineSegment4.Last()));
            outParameters.Wheel.BodyProfilePoints.OuterLineSegment5.Add(new Point3D(0.0, outerDedendumPointWheel[0], outerDedendumPointWheel[1]));
            outParameters.Wheel.BodyProfilePoints.BottomLineSegment6.Add(new Point3D(outParameters.Wheel.BodyProfilePoints.OuterLineSegment5.Last()));
            outParameters.Wheel.BodyProfilePoints.BottomLineSegment6.Add(new Point3D(outParameters.Wheel.BodyProfilePoints.AxisLineSegment1.First()));
            #endregion Обработка колеса
            #endregion Расчет торцового контура зуба

            // Placement by BindingType. ByWheel moves the pinion by the pitch cone heights and the
            // shaft angle departure. Example: departure zero gives Z equal to the wheel pitch cone
            // height and X equal to minus the pinion pitch cone height. ByConeApex and ByWheel
            // rotate the pinion around Y by ShaftAngle over KoefPi. ByPinion moves and rotates the
            // wheel with mirrored signs, and ByTwoAxis uses user Z offsets.
            if (typeModelData.BindingType == BevelBindingType.ByWheel)
            {
                outParameters.Pinion.AssemblyParameters.TranslationByZ = outParameters.Wheel.PitchConeHeight + outParameters.Pinion.PitchConeHeight * Math.Sin(geomParam.Angles.ShaftAngleDeparture);
                outParameters.Pinion.AssemblyParameters.TranslationByX = -outParameters.Pinion.PitchConeHeight * Math.Cos(geomParam.Angles.ShaftAngleDeparture);
            }
            if (typeModelData.BindingType == BevelBindingType.ByConeApex || typeModelData.BindingType == BevelBindingType.ByWheel)
            {
                outParameters.Pinion.AssemblyParameters.RotationAroundY = typeModelData.ShaftAngle / KoefPi;
            }
            if (typeModelData.BindingType == BevelBindingType.ByPinion)
            {
                outParameters.Wheel.AssemblyParameters.TranslationByZ = outParameters.Pinion.PitchConeHeight + outParameters.Wheel.PitchConeHeight * Math.Sin(geomParam.Angles.ShaftAngleDeparture);
                outParameters.Wheel.AssemblyParameters.TranslationByX = outParameters.Wheel.PitchConeHeight * Math.Cos(geomParam.Angles.ShaftAngleDeparture);
                outParameters.Wheel.AssemblyParameters.RotationAroundY = -typeModelData.ShaftAngle / KoefPi;
            }
            if (typeModelData.BindingType == BevelBindingType.ByTwoAxis)
            {
                outParameters.Pinion.AssemblyParameters.TranslationByZ = typeModelData.OffsetAlongZ.Pinion;
                outParameters.Wheel.AssemblyParameters.TranslationByZ = typeModelData.OffsetAlongZ.Wheel;
            }
            // For ISO hypoid gears the offsets are added on top of the binding translations: V
            // along Y (negated for ShiftingAlongOffset) and H along X for the pinion, J along Z
            // for the wheel.
            double flagHyp = 1.0;
            if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
            {
                if (typeModelData.HypoidShiftDirection == BevelHypoidShiftDirection.ShiftingAlongOffset)
                {
                    flagHyp = -1.0;
                }
                outParameters.Pinion.AssemblyParameters.TranslationByY += flagHyp * geomParam.Hypoid.HypoidOffset.DimensionV;
                outParameters.Pinion.AssemblyParameters.TranslationByX += geomParam.Hypoid.HypoidOffset.DimensionH;
                outParameters.Wheel.AssemblyParameters.TranslationByZ += geomParam.Hypoid.HypoidOffset.DimensionJ;
            }
            #region Определение зуба сборки по ширине впадины
            // Hypoid gears combine the assembly angle, a backlash share, the mean-point spiral
            // rotation and the offset angles into each member's Z rotation.
            if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978 && typeModelData.FormType == BevelToothFormType.Hypoid)
            {
                double meanDeviation;                                                                   // Среднее отклонение бокового зазора
                if (typeModelData.DeviationCalculationType == BevelDeviationCalculationType.BacklashWithoutConsideringCircularToothThicknessDeviations)
                {
                    meanDeviation = 0.5 * geomParam.Thickness.Backlash.MeanTransverseBacklash;
                }
                else
                {
                    meanDeviation = 0.5 * geomParam.ThicknessWithDeviations.Backlash.MeanTransverseBacklash;
                }
                // Without centering by tooth cavity the backlash share is dropped.
                if (!Data.PositioningInput.CenterGearTeethByToothCavity)
                {
                    meanDeviation = 0.0;
                }
                // Half the mean transverse backlash, nominal or with deviations, divided by the
                // mean pitch diameter. Example: 0.2 mm backlash and an 80 mm diameter give 0.1 /
                // 80 = 0.00125.
                double angleMeanDeviation = meanDeviation / geomParam.Diameters.MeanPitchDiameter.Pinion;
                // Pinion: assembly angle minus the flagHyp-signed backlash angle plus the signed
                // mean-point rotation, divided by KoefPi, minus the offset angle over KoefPi, then
                // -90 plus the user rotation.
                outParameters.Pinion.AssemblyParameters.RotationAroundZ = (assemblyRotationAnglePinion
                    - flagHyp * angleMeanDeviation
                    + spiralPlusminusPinion * leftRightPlusminus * (hypoidLeftRotationAnglePinion + additionalCorrectionAngleInAssemblyByCorrectionConeDistancePinion)) / KoefPi
                    - flagHyp * hypoidAdditionalRotationSectionPinion / KoefPi
                    - 90.0 + typeModelData.RotationAroundZ.Pinion;

                // The wheel uses the same half backlash over its own mean pitch diameter,
                // subtracts it with flagHyp together with its offset angle, and adds +90 instead
                // of -90.
                double angleMeanDeviationWheel = meanDeviation / geomParam.Diameters.MeanPitchDiameter.Wheel;
                outParameters.Wheel.AssemblyParameters.RotationAroundZ = assemblyRotationAngleWheel / KoefPi
                    - flagHyp * (hypoidAdditionalRotationSectionWheel + angleMeanDeviationWheel) / KoefPi
                    + spiralPlusminusWheel * leftRightPlusminus * (hypoidLeftRotationAngleWheel + additionalCorrectionAngleInAssemblyByCorrectionConeDistanceWheel) / KoefPi
                    + 90.0 + typeModelData.RotationAroundZ.Wheel;
            }
            else
            {
                // Other forms use half the outer transverse backlash when centering, turned into
                // an angle by 2 over the outer pitch diameter. Example: 0.1 mm and 100 mm give
                // 0.002. Only the pinion is turned by backlash.
                double backlashExp = 0.0;
                if (Data.PositioningInput.CenterGearTeethByToothCavity)
                {
                    if (typeModelData.DeviationCalculationType == BevelDeviationCalculationType.BacklashWithoutConsideringCircularToothThicknessDeviations)
                    {
                        backlashExp = 0.5 * geomParam.Thickness.Backlash.OuterTransverseBacklash;
                    }
                    else
                    {
                        backlashExp = 0.5 * geomParam.ThicknessWithDeviations.Backlash.OuterTransverseBacklash;
                    }
                }

                outParameters.Pinion.AssemblyParameters.RotationAroundZ = (assemblyRotationAnglePinion
                    + spiralPlusminusPinion * leftRightPlusminus * additionalCorrectionAngleInAssemblyByCorrectionConeDistancePinion
                    - 2.0 * backlashExp / geomParam.Diameters.OuterPitchDiameter.Pinion) / KoefPi - 90.0 + typeModelData.RotationAroundZ.Pinion;
                // The wheel's non-hypoid Z rotation has no backlash term.
                outParameters.Wheel.AssemblyParameters.RotationAroundZ = (assemblyRotationAngleWheel
                     + spiralPlusminusWheel * leftRightPlusminus * additionalCorrectionAngleInAssemblyByCorrectionConeDistanceWheel) / KoefPi
                    + 90.0 + typeModelData.RotationAroundZ.Wheel;
            }
            #endregion Определение зуба сборки по ширине впадины

            #region Расчет коэффициентов перекрытия
            // Transverse overlap follows the selected standard; ISO uses the equivalent mean
            // Tregold data.
            if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978)
            {
                outParameters.OverlapCoefficients.TransverseOverlapCoefficient = BevelOutParameters.
                    TransverseOverlapCoefficientCalc(tregoldsApproximation.OperatingPressureAngle,
                    tregoldsApproximation.MeanTregoldsparameters.TransversePressureAngle.Wheel,
                    tregoldsApproximation.MeanEvolInputData.TeethNumber.Pinion,
                    tregoldsApproximation.MeanEvolInputData.TeethNumber.Gear,
                    tregoldsApproximation.MeanEvolInputData.BasicDiameter.Pinion,
                    tregoldsApproximation.MeanEvolInputData.BasicDiameter.Gear,
                    tregoldsApproximation.EquivalentMeanDa.Pinion,
                    tregoldsApproximation.EquivalentMeanDa.Wheel);
            }
            else if (typeModelData.StadardType == BevelFormCalcStandard.Gost19624_74_19326_73)
            {
                // GOST evaluates EpsilonAB once with pinion data and once with wheel data, then
                // combines both with EpsilonC.
                double epsilonAB = BevelGostCalculation.BevelGostOverlapCoefficients.EpsilonAB(geomParam.Module.MeanNormalModule,
                            geomParam.Angles.MeanSpiralAngle.Pinion,
                            geomParam.Angles.MeanNormalPressureAngle,
                            geomParam.Depth.MeanAddendum.Pinion,
                            tregoldsApproximation.MeanEvolInputData.TeethNumber.Pinion);
                double epsilonAE = BevelGostCalculation.BevelGostOverlapCoefficients.EpsilonAB(geomParam.Module.MeanNormalModule,
                            geomParam.Angles.MeanSpiralAngle.Wheel,
                            geomParam.Angles.MeanNormalPressureAngle,
                            geomParam.Depth.MeanAddendum.Wheel,
                            tregoldsApproximation.MeanEvolInputData.TeethNumber.Gear);
                double epsilonC = BevelGostCalculation.BevelGostOverlapCoefficients.EpsilonC(geomParam.Angles.MeanSpiralAngle.Wheel,
                            geomParam.Angles.MeanNormalPressureAngle,
                            tregoldsApproximation.MeanEvolInputData.TeethNumber.Pinion,
                            tregoldsApproximation.MeanEvolInputData.TeethNumber.Gear);
                outParameters.OverlapCoefficients.TransverseOverlapCoefficient = BevelGostCalculation.BevelGostOverlapCoefficients.
                    TransverseOverlapCoefficientCalcGost(epsilonAB, epsilonAE, epsilonC);
            }
            else if (typeModelData.StadardType == BevelFormCalcStandard.Din3971)
            {
                // DIN uses the wheel spiral angle, the normal module, the Tregold transverse data
                // and the mean cone distances of both members.
                outParameters.OverlapCoefficients.TransverseOverlapCoefficient = BevelDinCalculation.BevelDinOverlapCoefficients.
                    TransverseOverlapCoefficientCalcDin(geomParam.Angles.MeanSpiralAngle.Wheel,
                    geomParam.Module.MeanNormalModule,
                    tregoldsApproximation.MeanTregoldsparameters.TransversePressureAngle.Wheel,
                    geomParam.Angles.PitchAngle,
                    geomParam.ConeDistance.MeanPitchConeDistance,
                    tregoldsApproximation.MeanTregoldsparameters.TransversetBasicDiameter,
                    tregoldsApproximation.MeanTregoldsparameters.TransverseDaReal);
            }

            #region определение ширины зацепления
            // The smaller of the two face widths is the effective width.
            double bM;       // Ширина зацепления
            if (geomParam.FaceWidth.Pinion < geomParam.FaceWidth.Wheel)
            {
                bM = geomParam.FaceWidth.Pinion;
            }
            else
            {
                bM = geomParam.FaceWidth.Wheel;
            }
            #endregion определение ширины зацепления

            // GOST and DIN replace the spiral-based ratio overlap with a formula in bM, module and
            // wheel spiral angle; ISO keeps the value from the spiral rotation.
            if (typeModelData.StadardType == BevelFormCalcStandard.Gost19624_74_19326_73)
            {
                outParameters.OverlapCoefficients.RatioOverlapCoefficient = BevelGostCalculation.BevelGostOverlapCoefficients.
                    RatioOverlapCoefficientCalcGost(bM, geomParam.Module.MeanNormalModule, geomParam.Angles.MeanSpiralAngle.Wheel);
            }
            if (typeModelData.StadardType == BevelFormCalcStandard.Din3971)
            {
                outParameters.OverlapCoefficients.RatioOverlapCoefficient = BevelDinCalculation.BevelDinOverlapCoefficients.
                    RatioOverlapCoefficientCalcDin(bM, geomParam.Module.MeanNormalModule, geomParam.Angles.MeanSpiralAngle.Wheel);
            }


            // Total overlap combines transverse and ratio values by standard; ISO and GOST also
            // pass ContactSurfaceType from bevelTypeModelData.
            if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978)
            {
                outParameters.OverlapCoefficients.TotalOverlapCoefficient = BevelStandardGeometricalParameters.
                    TotalOverlapCoefficientCalc(bevelTypeModelData.ContactSurfaceType,
                    outParameters.OverlapCoefficients.TransverseOverlapCoefficient,
                    outParameters.OverlapCoefficients.RatioOverlapCoefficient);
            }
            else if (typeModelData.StadardType == BevelFormCalcStandard.Gost19624_74_19326_73)
            {
                outParameters.OverlapCoefficients.TotalOverlapCoefficient = BevelGostCalculation.BevelGostOverlapCoefficients.
                    TotalOverlapCoefficientCalcGost(bevelTypeModelData.ContactSurfaceType,
                    outParameters.OverlapCoefficients.TransverseOverlapCoefficient,
                    outParameters.OverlapCoefficients.RatioOverlapCoefficient);
            }
            else if (typeModelData.StadardType == BevelFormCalcStandard.Din3971)
            {
                outParameters.OverlapCoefficients.TotalOverlapCoefficient = BevelDinCalculation.BevelDinOverlapCoefficients.
                    TotalOverlapCoefficientCalcGost(outParameters.OverlapCoefficients.TransverseOverlapCoefficient,
                    outParameters.OverlapCoefficients.RatioOverlapCoefficient);
            }

            if (typeModelData.StadardType == BevelFormCalcStandard.Iso23509Din3978)
            {
                // ISO equivalent ratio is bM times the tangent of the mean spiral angle over the
                // equivalent wheel's circular pitch. Example: 30 mm, 35 degrees, 200 mm and 40
                // teeth give a pitch of 15.71 mm and a ratio of about 1.34.
                double phiInTurn = Math.PI * tregoldsApproximation.MeanTregoldsparameters.TransversePitchDiameter.Wheel / tregoldsApproximation.MeanEvolInputData.TeethNumber.Gear; //Дуга в окружности впадины.
                outParameters.OverlapCoefficients.EquivalentRatioOverlapCoefficient = bM * Math.Tan(geomParam.Angles.MeanSpiralAngle.Wheel) / phiInTurn;
            }
            else if (typeModelData.StadardType == BevelFormCalcStandard.Gost19624_74_19326_73)
            {
                // GOST and DIN copy the ratio overlap coefficient.
                outParameters.OverlapCoefficients.EquivalentRatioOverlapCoefficient = outParameters.OverlapCoefficients.RatioOverlapCoefficient; //Основание ГОСТ
            }
            else if (typeModelData.StadardType == BevelFormCalcStandard.Din3971)
            {
                outParameters.OverlapCoefficients.EquivalentRatioOverlapCoefficient = outParameters.OverlapCoefficients.RatioOverlapCoefficient; //ДИН нет информации
            }
            #endregion Расчет коэффициентов перекрытия

            #region Макроошибки
            // InCorrectionAxisAngle is set when any section origin lies within 0.1 module of the
            // axis in both X and Y, or holds NaN. Example: module 4 gives 0.4 mm. These checks
            // only raise flags.
            foreach (Point3D pathPoint in outParameters.Pinion.CorrectionSpiralPath)
            {
                if (Math.Abs(pathPoint.X) < 0.1 * geomParam.Module.MeanNormalModule && Math.Abs(pathPoint.Y) < 0.1 * geomParam.Module.MeanNormalModule)
                {
                    outParameters.ParametersDiagnostic.InCorrectionAxisAngle = true;
                }
                if (double.IsNaN(pathPoint.X) || double.IsNaN(pathPoint.Y) || double.IsNaN(pathPoint.Z))
                {
                    outParameters.ParametersDiagnostic.InCorrectionAxisAngle = true;
                }
            }
            foreach (Point3D pathPoint in outParameters.Wheel.CorrectionSpiralPath)
            {
                if (Math.Abs(pathPoint.X) < 0.1 * geomParam.Module.MeanNormalModule && Math.Abs(pathPoint.Y) < 0.1 * geomParam.Module.MeanNormalModule)
                {
                    outParameters.ParametersDiagnostic.InCorrectionAxisAngle = true;
                }
                if (double.IsNaN(pathPoint.X) || double.IsNaN(pathPoint.Y) || double.IsNaN(pathPoint.Z))
                {
                    outParameters.ParametersDiagnostic.InCorrectionAxisAngle = true;
                }
            }
            // Fillet self-intersection flags come from the last pass.
            if (selfIntersectionThrohoidPinion)
            {
                outParameters.ParametersDiagnostic.InCorrectionToothTransitonSurface = true;
            }
            if (selfIntersectionThrohoidWheel)
            {
                outParameters.ParametersDiagnostic.InCorrectionToothTransitonSurface = true;
            }
            // NaN in any left fillet point also marks the transition surface.
            foreach (ToothProfilePoints section in outParameters.Pinion.Sections)
            {
                foreach (Point3D pointTohoidPinion in section.LeftThrohoidPathSegment2)
                {
                    if (double.IsNaN(pointTohoidPinion.X) || double.IsNaN(pointTohoidPinion.Y) || double.IsNaN(pointTohoidPinion.Z))
                    {
                        outParameters.ParametersDiagnostic.InCorrectionToothTransitonSurface = true;
                    }
                }
            }
            foreach (ToothProfilePoints section in outParameters.Wheel.Sections)
            {
                foreach (Point3D pointTohoidPinion in section.LeftThrohoidPathSegment2)
                {
                    if (double.IsNaN(pointTohoidPinion.X) || double.IsNaN(pointTohoidPinion.Y) || double.IsNaN(pointTohoidPinion.Z))
                    {
                        outParameters.ParametersDiagnostic.InCorrectionToothTransitonSurface = true;
                    }
                }
            }
            // A by-radius failure means at least one fillet came from the tangent-line method.
            if (!claculationByRadiusIsSuccessfulPinion || !claculationByRadiusIsSuccessfulWheel)
            {
                outParameters.ParametersDiagnostic.SimplifiedToothTransitonSurface = true;
            }
            // An involute chord reaching a full pitch is reported as zero tip thickness.
            if (selfIntersectionEvolPinion)
            {
                outParameters.ParametersDiagnostic.ZerolTipToothThickeness = true;
            }
            if (selfIntersectionEvolWheel)
            {
                outParameters.ParametersDiagnostic.ZerolTipToothThickeness = true;
            }
            #endregion Макроошибки

            #region Ошибки
            // НеКорректные_Параметры_Шнека
            if (typeModelData.FormType == BevelToothFormType.Spiral || typeModelData.FormType == BevelToothFormType.Hypoid)
            {
                // Spiral and hypoid forms flag the tool parameters when any inner or outer spiral
                // angle is NaN.
                if (double.IsNaN(geomParam.Angles.InnerSpiralAngle.Pinion) || double.IsNaN(geomParam.Angles.OuterSpiralAngle.Pinion))
                {
                    outParameters.ParametersDiagnostic.InCorrectionToolParameters = true;
                }
                if (double.IsNaN(geomParam.Angles.InnerSpiralAngle.Wheel) || double.IsNaN(geomParam.Angles.OuterSpiralAngle.Wheel))
                {
                    outParameters.ParametersDiagnostic.InCorrectionToolParameters = true;
                }

            }
            // Отсутствует_Чамфер
            if (Data.PositioningInput.ChamferParameters.Enabled)
            {
                //Обработка шестерни
                if (outParameters.Chamfer.InnerChamferOffset2.Pinion >= geomParam.Depth.InnerWholeDepth.Pinion)
                {
                    // Chamfer flags are set per member when a second offset reaches the whole
                    // depth of its end or a first offset reaches half the face width. A disabled
                    // chamfer clears the flag.
                    outParameters.ParametersDiagnostic.InCorrectionChamfer = true;
                }
                if (outParameters.Chamfer.OuterChamferOffset2.Pinion >= geomParam.Depth.OuterWholeDepth.Pinion)
                {
                    outParameters.ParametersDiagnostic.InCorrectionChamfer = true;
                }
                if (outParameters.Chamfer.InnerChamferOffset1.Pinion >= 0.5 * geomParam.FaceWidth.Pinion)
                {
                    outParameters.ParametersDiagnostic.InCorrectionChamfer = true;
                }
                if (outParameters.Chamfer.OuterChamferOffset1.Pinion >= 0.5 * geomParam.FaceWidth.Pinion)
                {
                    outParameters.ParametersDiagnostic.InCorrectionChamfer = true;
                }
                //Обработка колеса
                if (outParameters.Chamfer.InnerChamferOffset2.Wheel >= geomParam.Depth.InnerWholeDepth.Wheel)
                {
                    outParameters.ParametersDiagnostic.InCorrectionChamfer = true;
                }
                if (outParameters.Chamfer.OuterChamferOffset2.Wheel >= geomParam.Depth.OuterWholeDepth.Wheel)
                {
                    outParameters.ParametersDiagnostic.InCorrectionChamfer = true;
                }
                if (outParameters.Chamfer.InnerChamferOffset1.Wheel >= 0.5 * geomParam.FaceWidth.Wheel)
                {
                    outParameters.ParametersDiagnostic.InCorrectionChamfer = true;
                }
                if (outParameters.Chamfer.OuterChamferOffset1.Wheel >= 0.5 * geomParam.FaceWidth.Wheel)
                {
                    outParameters.ParametersDiagnostic.InCorrectionChamfer = true;
                }
            }
            else
            {
                outParameters.ParametersDiagnostic.InCorrectionChamfer = false;
            }
            // Отсутствует Изменение ширины зуба
            if (geomParam.Depth.InnerAddendum.Pinion <= 0.0
                || geomParam.Depth.InnerAddendum.Wheel <= 0.0
                || geomParam.Depth.InnerDedendum.Pinion <= 0.0
                || geomParam.Depth.InnerDedendum.Wheel <= 0.0
                || geomParam.Depth.OuterAddendum.Pinion <= 0.0
                || geomParam.Depth.OuterAddendum.Wheel <= 0.0
                || geomParam.Depth.OuterDedendum.Pinion <= 0.0
                || geomParam.Depth.OuterDedendum.Wheel <= 0.0)
            {
                // Any non-positive addendum or dedendum at either end of either member sets
                // InCorrectionFaceWidth; otherwise it is cleared.
                outParameters.ParametersDiagnostic.InCorrectionFaceWidth = true;
            }
            else
            {
                outParameters.ParametersDiagnostic.InCorrectionFaceWidth = false;
            }
            #endregion Ошибки

            // Returns the object built by this method, holding the sections of the last
            // CalculationSections pass.
            return outParameters;
        }
    }
}
