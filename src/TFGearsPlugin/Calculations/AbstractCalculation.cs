using Calculation.SpurGearContact;
using SelroLia;
using SelroLia.Gears.Plugin.Interface;
using SelroLia.Gears.Plugin.Loc;
using SelroLia.Model;
using SelroLia.Model.Macrodesigner;
using static SelroLia.Gears.Plugin.CalcConverter;

namespace SelroLia.Gears.Plugin
{
    enum TypeFormula
    {
        GeneralFormula = 0,
        SpecialFormula,
        OldFormula = SpecialFormula
    }

    enum TypeGostLoadOnObject
    {
        Onesided = 0,
        Twosided,
        UnifiedTorque = Onesided
    }

    enum TypeCalculationSpurGearContact
    {
        Normal = 0,
        OnlyOneTooth
    }

    enum TypeCalculationPlot
    {
        Normal = 0,
        Specified
    }

    enum TypeCalcNormalLineInPlane
    {
        Normal = 0,
        Specified
    }

    enum TypeCalculationEvol
    {
        AtThickness = 0,
        Analytical
    }

    enum TypeSectionCalculation
    {
        General = 0,
        Secondary
    }
}
