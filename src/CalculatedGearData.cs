/*
 * Caches the calculation result for one gear pair. GearData is computed on the first read after
 * construction or Invalidate: the pair's material parameters are reloaded first, and then the
 * calculation runs with plots enabled and offset optimisation.
 */
namespace SelroLia.Gears.Plugin
{
    internal class CalculatedGearData
    {
        private GearData gearData;
        private readonly GearPair _gearPair;
        private readonly MaterialLoader _materialLoader;

        public CalculatedGearData(GearPair _tempPair, MaterialLoader _materialLoader)
        {
            _gearPair = _tempPair;
            this._materialLoader = _materialLoader;
        }

        public GearData GearData
        {
            get
            {
                // A null cache means the result is stale, so assigning null through the setter
                // also forces recalculation on the next read.
                if (gearData == null)
                    Recalculate();
                return gearData;
            }
            set
            {
                gearData = value;
            }
        }

        public void Recalculate()
        {
            _materialLoader.ReloadMaterialParameters(_gearPair);
            gearData = CalculationVariants.GetItems(_gearPair, new CalculationOptions { ComputePlots = true }, new OffsetOptimisation());
        }

        internal void Invalidate()
        {
            gearData = null;
        }
    }
}
