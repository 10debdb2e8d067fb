/*
 * Declares five arrangement figure kinds, TypeA through TypeE, numbered zero to four.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum ArrangementFigure { TypeA, TypeB, TypeC, TypeD, TypeE }
}
