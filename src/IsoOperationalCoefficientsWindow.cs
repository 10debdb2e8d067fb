/*
 * Builds the ISO 6336 / DIN 3990 coefficients dialog with two pages, contact then bending. Each
 * page is added through AddPage, so the base window loads it, saves it and forwards its input
 * changes.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Окно коэффициентов прочностного расчета по ISO 6336 / DIN 3990.
    /// </summary>
    internal class IsoOperationalCoefficientsWindow : OperationalCoefficientsWindow<IsoOperationalAnalysisData>
    {
        public IsoOperationalCoefficientsWindow()
        {
            AddPage(new IsoOperationalCoefficientsControls(), Resources.IDS_ContactCoefficientsTitle);
            AddPage(new IsoBendingCoefficientsControls(), Resources.IDS_BendingCoefficientsTitle);
        }
    }
}
