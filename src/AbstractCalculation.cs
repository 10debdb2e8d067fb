/*
 * Option enums for the calculation settings. Each starts at 0 and later members count up by one.
 * Several enums add alias names that reuse an existing member's value.
 */
using SelroLia;
using SelroLia.Gears.Plugin.Interface;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    enum TypeFormula
    {
        GeneralFormula = 0,
        SpecialFormula,
        /// <summary>
        /// OldFormula equals SpecialFormula (1), so the two names can't be told apart at runtime,
        /// and a switch can't list both.
        /// </summary>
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
        Specified,
        Automatically = Normal
    }

    enum TypeCalculationEvol
    {
        AtThickness = 0,
        Analytical,
        Approx = AtThickness
    }

    enum TypeSectionCalculation
    {
        General = 0,
        Secondary,
        NotSelected = General
    }
}
