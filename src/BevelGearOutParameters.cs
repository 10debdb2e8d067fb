using System.Collections.Generic;
using SelroLia.Model;
using SelroLia.Model.Model3D.Geometry;
using SelroLia.Gears.Plugin.Bevel;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс хранит выходные рассчитанные параметры модели.
    /// </summary>
    class BevelGearOutParameters
    {
        /// <summary>
        /// Свойство хранит рассчитанное значение высоты производящего конуса.
        /// </summary>
        public double PitchConeHeight { get; set; }

        /// <summary>
        /// Свойство хранит рассчитанное значения коррекции длинны внешнего конуса в точке зуба с минимальной круговой толщиной по нормали для построения профиля оснвоания зуба.
        /// </summary>
        public double CorrectionPitchConeDistanceOuter { get; set; }

        /// <summary>
        /// Свойство хранит рассчитанное значения коррекции длинны внешнего конуса в точке зуба с максимальной круговой толщиной по нормали для построения профиля оснвоания зуба.
        /// </summary>
        public double CorrectionPitchConeDistanceInner { get; set; }

        /// <summary>
        /// Свойство хранит рассчитанное значения угла поворота профиля зуба вокруг оси X дополнительной системы координат построения профиля.
        /// </summary>
        public double ToothProfileRotationAroundX { get; set; }

        /// <summary>
        /// Свойство хранит рассчитанное значение коэффициента радиуса скругления при граничной точке кривизны зацепления.
        /// </summary>
        public double FilletRadiusCoefficient { get; set; }

        /// <summary>
        /// Свойство хранит рассчитанное значение реальной длинны спирали зуба.
        /// </summary>
        public double RealSpiralLength { get; set; }

        /// <summary>
        /// Спираль зуба хранит рассчитанные значения углов наклона в каждой секущей плоскости от внешнего конуса к внутреннему.
        /// </summary>
        public List<double> SourceSpiralAngle { get; set; } = new List<double>();

        /// <summary>
        /// Спираль зуба хранит рассчитанные значения углов поворота радиусов от внешнего конуса к внутреннему для каждой секущей плоскости.
        /// </summary>
        public List<double> SourceRotationAngleConeRadius = new List<double>();

        /// <summary>
        /// Спираль зуба хранит значения рассчитанных точек спирали с учётом корректировок.
        /// </summary>
        public List<Point3D> CorrectionSpiralPath { get; set; } = new List<Point3D>();

        /// <summary>
        /// Структура хранит рассчитанные точки профиля зуба.
        /// </summary>
        public ToothProfilePoints Points { get; set; } = new ToothProfilePoints();

        /// <summary>
        /// Список хранит рассчитанные точки профиля зуба для каждого из сечений начиная с первого, находящегося на максимальном расстоянии от вершины конуса.
        /// </summary>
        public List<AdditionalPointParameters> SourceScalingByThicknessPointParameters { get; set; } = new List<AdditionalPointParameters>();

        /// <summary>
        /// Список хранит рассчитанные параметры изменения конусного расстояния вдоль зуоба.
        /// </summary>
        public List<AdditionalPointParameters> SourceConeDistanceParameters { get; set; } = new List<AdditionalPointParameters>();

        /// <summary>
        /// Структура хранит рассчитанные точки тела зуба.
        /// </summary>
        public BevelBodyProfilePoints BodyProfilePoints { get; set; } = new BevelBodyProfilePoints();

        /// <summary>
        /// Структура хранит рассчитанное значение угла смещения оси колеса.
        /// </summary>
        public AssemblyPositioningParams AssemblyParameters { get; set; } = new AssemblyPositioningParams();

        /// <summary>
        /// Класс хранит информацию о сечениях.
        /// </summary>
        public List<ToothProfilePoints> Sections { get; set; } = new List<ToothProfilePoints>();

        /// <summary>
        /// Класс хранит значения галтелей для вершины и впадины зуба.
        /// </summary>
        public BevelDoubleTypeSide FilletRadius { get; set; } = new BevelDoubleTypeSide();
    }
}
