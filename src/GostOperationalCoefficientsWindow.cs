/*
 * Coefficient window for GOST 21354 strength analysis data, made of a single page of contact
 * coefficient controls.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Окно коэффициентов прочностного расчета по ГОСТ 21354.
    /// </summary>
    internal class GostOperationalCoefficientsWindow : OperationalCoefficientsWindow<GostOperationalAnalysisData>
    {
        public GostOperationalCoefficientsWindow()
        {
            AddPage(new GostOperationalCoefficientControls(), Resources.IDS_ContactCoefficientsTitle);
        }
    }
}
