using SelroLia.Model.Model2D;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс хранит рассчитанную эквивалентную цилиндрическую передачу.
    /// </summary>
    class BevelTregoldsСonvertibleParameters
    {
        /// <summary>
        /// Holds the drive-side and coast-side values used only in the ISO 23509 hypoid case.
        /// BevelTregoldsСonvertibleParametersCalc fills it only when the standard is Iso23509_2016
        /// and the form is Hypoid. For every other combination, all members stay at their default
        /// of zero.
        /// </summary>
        internal class HypoidParameters
        {
            /// <summary>
            /// Структура хранит рассчитанное значение поперечного угла зацепления по приводной стороне.
            /// </summary>
            public BevelDoublePair TransversePressureAngleDrive { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Структура хранит рассчитанное значение поперечного угла зацепления по обратной стороне.
            /// </summary>
            public BevelDoublePair TransversePressureAngleCoast { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Структура хранит рассчитанное значение поперечного активного диаметра по приводной стороне.
            /// </summary>
            public BevelDoublePair ActiveDiameterDrive { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Структура хранит рассчитанное значение поперечного активного диаметра по обратной стороне.
            /// </summary>
            public BevelDoublePair ActiveDiameterCoast { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Структура хранит рассчитанное значение поперечного основного диаметра по приводной стороне.
            /// </summary>
            public BevelDoublePair TransversetBasicDiameterDrive { get; set; } = new BevelDoublePair();

            /// <summary>
            /// Структура хранит рассчитанное значение поперечного основного диаметра по обратной стороне.
            /// </summary>
            public BevelDoublePair TransversetBasicDiameterCoast { get; set; } = new BevelDoublePair();
        }

        /// <summary>
        /// Свойство хранит рассчитанное значение эквивлентного нормального модуля (Me).
        /// </summary>
        public double Ratio { get; set; }

        /// <summary>
        /// Структура хранит рассчитанное значение эквивалентного (поперечного) модуля зацепления (mte).
        /// </summary>
        public BevelDoublePair TransverseModule { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение эквивалентного (поперечного) угла зацепления (xisit).
        /// </summary>
        public BevelDoublePair TransversePressureAngle { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение угла наклона зуба (B\emne).
        /// </summary>
        public BevelDoublePair LinearToothAngle { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит значение (Emne).
        /// </summary>
        public BevelDoublePair Offset { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение поперечного делительного диаметра.
        /// </summary>
        public BevelDoublePair TransversePitchDiameter { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение поперечного основного диаметра.
        /// </summary>
        public BevelDoublePair TransversetBasicDiameter { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение эквивлентного цилиндрического количества зубьев (zte).
        /// </summary>
        public BevelDoublePair TeethNumber { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение поперечного диаметра вершин.
        /// </summary>
        public BevelDoublePair TransverseDa { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение поперечного реального диаметра вершин.
        /// </summary>
        public BevelDoublePair TransverseDaReal { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение поперечного диаметра впадин.
        /// </summary>
        public BevelDoublePair TransverseDf { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение поперечного активного диаметра.
        /// </summary>
        public BevelDoublePair ActiveDiameter { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение поправки вдоль равномерного зуба в вертикальной плоскости.
        /// </summary>
        public BevelDoublePair CorrectionAlongEquivalentToothVertical { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение угла делительной толщины цилиндрического зуба.
        /// </summary>
        public BevelDoublePair PitchTicknessAngle { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение угла основной толщины цилиндрического зуба.
        /// </summary>
        public BevelDoublePair BasicTicknessAngle { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение угла поворота профиля налево в торцевом сечении.
        /// </summary>
        public BevelDoublePair RotationAngleToothToSpaceLeft { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение угла поворота профиля направо в торцевом сечении. 
        /// </summary>
        public BevelDoublePair RotationAngleToothToSpaceRight { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение делительной круговой толщины зуба станочного зацепления.
        /// </summary>
        public BevelDoublePair EquivalentPitchCircularToothThickness { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Структура хранит рассчитанное значение делительной круговой толщины впадины станочного зацепления.
        /// </summary>
        public BevelDoublePair EquivalentPitchCircularSpaceThickness { get; set; } = new BevelDoublePair();

        /// <summary>
        /// Класс хранит доплнительные рассчитанные параметры гипоидного зацепления.
        /// </summary>
        public HypoidParameters HypoidParam { get; set; } = new HypoidParameters();
    }
}
