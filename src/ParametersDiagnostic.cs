/*
 * Holds seven warning flags for thickness limits, Da checks, tool and chamfer; all start false and
 * nothing here sets them.
 */
namespace SelroLia.Gears.Plugin
{
    class ParametersDiagnostic
    {
        public bool LimitTopThickness { get; set; }
        public bool LimitBotoomThickness { get; set; }
        public bool LimitInternalDiameterDa { get; set; }
        public bool InvalidTool { get; set; }
        public bool InvalidDaPinion { get; set; }
        public bool InvalidDaGear { get; set; }
        public bool InvalidChamfer { get; set; }
    }
}
