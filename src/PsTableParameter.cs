/*
 * Defines the XML-serializable parameter model behind the drawing table. PsTableParameter holds an
 * id, display text and role flags; PsTableDefaultParameter adds a stored default text, and
 * PsTableValueParameter adds the value shown in a table cell. Both derived types start from a base
 * parameter through the copy constructor, and GostDrawingTable copies the static definitions this
 * way instead of changing them. Equals and GetHashCode compare the properties declared in each
 * class. The ids of the static definitions are the keys used to match selected report ids and
 * computed defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Parameter with a default text. XmlRoot and the parameterless constructor let XmlSerializer
    /// create and fill it.
    /// </summary>
    [XmlRoot]
    public class PsTableDefaultParameter : PsTableParameter, IEquatable<PsTableDefaultParameter>
    {
        /// <summary>
        /// With DefaultValue("") XmlSerializer omits the element when the text is empty. The
        /// initializer means a missing element still leaves an empty string, not null.
        /// </summary>
        [XmlElement(ElementName = "DefaultValue")]
        [DefaultValue("")]
        public string DefaultValue { get; set; } = "";

        public PsTableDefaultParameter()
        {
        }

        /// <summary>
        /// Replaces Id with a new GUID string, so an added parameter gets an id that differs in
        /// practice from the fixed ids of the static definitions and from other added ones.
        /// </summary>
        public void SetupRandomId()
        {
            Id = System.Guid.NewGuid().ToString();
        }

        public PsTableDefaultParameter(string id, string name, string symbol, string defaultValue) : base(id, name, symbol)
        {
            DefaultValue = defaultValue;
        }
        
        /// <summary>
        /// Copies the base parameter's properties and starts with an empty default text;
        /// GostDrawingTable then sets DefaultValue in an initializer.
        /// </summary>
        public PsTableDefaultParameter(PsTableParameter parameter) : base(parameter)
        {
            DefaultValue = "";
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PsTableDefaultParameter);
        }

        /// <summary>
        /// base.Equals already compares Id, Name, Symbol, the role flags and IncludeInReport.
        /// DefaultValue is the property this class adds to the comparison.
        /// </summary>
        public bool Equals(PsTableDefaultParameter other)
        {
            return other != null &&
                   base.Equals(other) &&
                   Id == other.Id &&
                   Name == other.Name &&
                   Symbol == other.Symbol &&
                   DefaultValue == other.DefaultValue;
        }

        /// <summary>
        /// Folds the base hash and each string in with the same multiply-and-add step, so objects
        /// equal by Equals get equal hashes. Every input is settable, so an instance must not
        /// change while it is a key in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 1116546664;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Id);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Symbol);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DefaultValue);
            return hashCode;
        }
    }

    /// <summary>
    /// A table cell: a parameter copy plus its displayed Value text. Value takes no part in
    /// equality, since Equals and GetHashCode are inherited unchanged.
    /// </summary>
    public class PsTableValueParameter : PsTableParameter
    {
        public string Value { get; set; }

        /// <summary>
        /// Sets IncludeInReport to true after the copy constructor, replacing the copied flag.
        /// GostDrawingTable then sets the real value afterwards.
        /// </summary>
        public PsTableValueParameter(PsTableParameter parameter) : base(parameter)
        {
            IncludeInReport = true;
        }
    }

    /// <summary>
    /// Every property is a public settable XML element, so XmlSerializer can read and write the
    /// type.
    /// </summary>
    [XmlRoot]
    public class PsTableParameter : IEquatable<PsTableParameter>
    {
        /// <summary>
        /// Among the static definitions below, IsControlParameter marks exactly the five
        /// measurement rows and IsReferenceParameter marks the reference rows.
        /// </summary>
        [XmlElement(ElementName = "IsRequired")] 
        public bool IsRequired { get; set; }
        
        [XmlElement(ElementName = "IsControlParameter")] 
        public bool IsControlParameter { get; set; }
        
        [XmlElement(ElementName = "IsReferenceParameter")] 
        public bool IsReferenceParameter { get; set; }

        /// <summary>
        ///     Table row id
        /// </summary>
        [XmlElement(ElementName = "Id")] 
        [DefaultValue("default_id")]
        public string Id { get; set; } = "";

        /// <summary>
        ///     Name of the parameter
        /// </summary>
        [XmlElement(ElementName = "Name")] 
        [DefaultValue("default_parameter")]
        public string Name { get; set; } = "";

        /// <summary>
        ///     Symbol of the parameter
        /// </summary>
        [XmlElement(ElementName = "Symbol")] 
        [DefaultValue("")]
        public string Symbol { get; set; } = "";

        /// <summary>
        /// Defaults to true, so a deserialized parameter without this element is reported.
        /// </summary>
        [XmlElement(ElementName = "IncludeInReport")]
        public bool IncludeInReport { get; set; } = true;

        /// <summary>
        /// Used by XmlSerializer. Id, Name and Symbol start empty and IncludeInReport starts true.
        /// </summary>
        public PsTableParameter()
        {
        }

        /// <summary>
        /// Symbol is optional and defaults to empty. IsControlParameter and IsReferenceParameter
        /// stay false unless an object initializer sets them, as the static definitions do.
        /// </summary>
        public PsTableParameter(string id, string name, string symbol = "", bool isRequired = false)
        {
            Id = id;
            Name = name;
            Symbol = symbol;
            IsRequired = isRequired;
        }
        
        /// <summary>
        /// Copies all seven properties: four through the chained constructor, then the remaining
        /// two role flags and IncludeInReport.
        /// </summary>
        public PsTableParameter(PsTableParameter other) : this(other.Id, other.Name, other.Symbol, other.IsRequired)
        {
            IsControlParameter = other.IsControlParameter;
            IsReferenceParameter = other.IsReferenceParameter;
            IncludeInReport = other.IncludeInReport;
        }

        /// <summary>
        /// The Id strings are the keys GostDrawingTable matches against selected report ids and its
        /// computed-default dictionaries. Renaming one stops it from matching id lists that hold
        /// the old text.
        /// </summary>
        public static readonly PsTableParameter Module = new PsTableParameter("module", "Модуль", Resources.IDS_ModuleSymbol) {IsRequired = true};
        public static readonly PsTableParameter TeethNumber = new PsTableParameter("teeth_number", "Число зубьев", Resources.IDS_TeethNumberSymbol) {IsRequired = true};
        public static readonly PsTableParameter TiltAngle = new PsTableParameter("tilt_angle", "Угол наклона", Resources.IDS_LeaningAngleSymbol) {IsRequired = true};
        public static readonly PsTableParameter ToothLineDirection = new PsTableParameter("tooth_line_direction", "Направление линии зуба") {IsRequired = true};
        public static readonly PsTableParameter SourceContourStandard = new PsTableParameter("source_contour_standard", "Нормальный исходный контур") {IsRequired = true};
        public static readonly PsTableParameter ShiftCoeff = new PsTableParameter("shift_coeff", "Коэффициент смещения", Resources.IDS_ShiftSymbol) {IsRequired = true};
        public static readonly PsTableParameter PrecisionDegree = new PsTableParameter("precision_degree", "Степень точности") {IsRequired = true};
        public static readonly PsTableParameter PressureAngle = new PsTableParameter("pressure_angle", "Угол профиля", Resources.IDS_PressureAngleLabel) {IsRequired = true};
        public static readonly PsTableParameter TipHeightCoeff = new PsTableParameter("tip_height_coeff", "Коэффициент высоты головки", Resources.IDS_TipDepthCoeffLabel) {IsRequired = true};
        public static readonly PsTableParameter BorderHeightCoeff = new PsTableParameter("border_height_coeff", "Коэффициент граничной высоты", Resources.IDS_BorderDepthCoeffLabel) {IsRequired = true};
        public static readonly PsTableParameter FillerRadiusCoeff = new PsTableParameter("fillet_radius_coeff", "Коэффициент радиуса кривизны переходной кривой", Resources.IDS_FilletCoeffLabel) {IsRequired = true};
        public static readonly PsTableParameter RadialBacklashCoeff = new PsTableParameter("radial_backlash_coeff", "Коэффициент радиального зазора", Resources.IDS_RadialBacklashCoeffLabel) {IsRequired = true};
        /// <summary>
        /// Control rows are required and flagged IsControlParameter; GetContourChosenParameters
        /// yields the same five in this order.
        /// </summary>
        public static readonly PsTableParameter ConstantToothChord = new PsTableParameter("constant_tooth_chord", "Постоянная хорда зуба", "s̅") {IsRequired = true, IsControlParameter = true};
        public static readonly PsTableParameter ToothChordHeight = new PsTableParameter("tooth_chord_height", "Высота до постоянной хорды", "h̅") {IsRequired = true, IsControlParameter = true};
        public static readonly PsTableParameter GeneralNormalLength = new PsTableParameter("general_normal_length", "Длина общей нормали", Resources.IDS_GeneralNormalLengthLabel) {IsRequired = true, IsControlParameter = true};
        public static readonly PsTableParameter SizeByRoller = new PsTableParameter("size_by_roller", "Размер по роликам (шарикам)", Resources.IDS_RollerDimensionLabel) {IsRequired = true, IsControlParameter = true};
        public static readonly PsTableParameter RollerDiameter = new PsTableParameter("roller_diameter", "Диаметр ролика (шарика)", Resources.IDS_RollerDiameterSizeLabel) {IsRequired = true, IsControlParameter = true};
        public static readonly PsTableParameter ReferenceDiameter = new PsTableParameter("reference_diameter", "Делительный диаметр", Resources.IDS_PitchDiameterLabel) {IsRequired = true, IsReferenceParameter = true};
        public static readonly PsTableParameter MatingGearDrawingSymbol = new PsTableParameter("mating_gear_drawing_symbol", "Обозначение чертежа сопряжённого зубчатого колеса") {IsRequired = true, IsReferenceParameter = true};
        /// <summary>
        /// These reference rows are not required. GostDrawingTable computes defaults for them but
        /// shows them only when the settings list their ids.
        /// </summary>
        public static readonly PsTableParameter SectorTeethNumber = new PsTableParameter("sector_teeth_number", "Число зубьев сектора") {IsReferenceParameter = true};
        public static readonly PsTableParameter MainDiameter = new PsTableParameter("main_diameter", "Основной диаметр") {IsReferenceParameter = true};
        public static readonly PsTableParameter BotPointCurveRadius = new PsTableParameter("bot_point_curv_radius", "Радиус кривизны активного профиля зуба в нижней точке") {IsReferenceParameter = true};
        public static readonly PsTableParameter RadToothLeaningAngle = new PsTableParameter("rad_tooth_leaning_angle", "Основной угол наклона") {IsReferenceParameter = true};
        public static readonly PsTableParameter MeshingStep = new PsTableParameter("meshing_step", "Шаг зацепления") {IsReferenceParameter = true};
        public static readonly PsTableParameter AxialStep = new PsTableParameter("axial_step", "Осевой шаг") {IsReferenceParameter = true};
        public static readonly PsTableParameter ToothMovement = new PsTableParameter("tooth_movement", "Ход зуба") {IsReferenceParameter = true};

        public override bool Equals(object obj)
        {
            return Equals(obj as PsTableParameter);
        }

        /// <summary>
        /// Compares values rather than references, so two separate copies of one definition are
        /// equal until some property differs.
        /// </summary>
        public bool Equals(PsTableParameter other)
        {
            return other != null &&
                   Id == other.Id &&
                   Name == other.Name &&
                   Symbol == other.Symbol &&
                   IsRequired == other.IsRequired &&
                   IsControlParameter == other.IsControlParameter &&
                   IsReferenceParameter == other.IsReferenceParameter &&
                   IncludeInReport == other.IncludeInReport;
        }

        /// <summary>
        /// Combines the same seven properties that Equals compares, so objects equal by Equals get
        /// equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = unchecked((int) 1660715507);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Id);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Symbol);
            hashCode = hashCode * -1521134295 + IsRequired.GetHashCode();
            hashCode = hashCode * -1521134295 + IsControlParameter.GetHashCode();
            hashCode = hashCode * -1521134295 + IsReferenceParameter.GetHashCode();
            hashCode = hashCode * -1521134295 + IncludeInReport.GetHashCode();
            return hashCode;
        }
    }
}
