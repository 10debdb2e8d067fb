/*
 * Enumerations for ISO strength analysis: load, stress, quality, gearing kind, material
 * abbreviation and pitting permissibility.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum IsoStrengthTypeLoad { Reference, Static }

    internal enum IsoStrengthTypeStress { Contact, Bending }

    internal enum IsoStrengthTypeQuality { ML, MQ, ME }

    internal enum IsoStrengthTypeGearing { SpurGears, HelicalGears }

    /// <summary>
    /// StQE equals St and ERichPearlit equals GTSperl, so each pair compares equal and cannot be
    /// told apart.
    /// </summary>
    internal enum IsoMaterialsAbbreviation { St, StCast, GTSperl, GGGperl, GGGbai, GGGferr, GG, VCarbonSteels, VAlloySteels, VCastCarbonSteels, VCastAlloySteels, NVNitr, NVNitrocar, NTNitr, Eh, IF, StQE = St, ERichPearlit = GTSperl }

    internal enum IsoPitsPermissible { Permissible, NonPermissible, Some = Permissible }
}
