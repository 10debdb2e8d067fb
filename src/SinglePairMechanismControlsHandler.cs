/*
 * Handles single-pair planetary controls. Each input change saves the controls into the gear,
 * recalculates intermediate values, then reloads the controls and their availability.
 */
using SelroLia.Gears.Plugin.Mechanism;

namespace SelroLia.Gears.Plugin
{
    internal class SinglePairMechanismControlsHandler : IMechanismControlsHandler
    {
        public SinglePairMechanismControlsHandler(SinglePairMechanismControls controls, SingleRowPlanetaryGear gear)
        {
            controls.InputChanged += (sender, e) =>
            {
                controls.SaveFromControls(gear);
                gear.OnIntermediateRecalculation();
                controls.LoadData(gear);
                controls.UpdateAvailability();
            };
        }

        /// <summary>
        /// Ok is never blocked and cleanup has nothing to clear.
        /// </summary>
        public bool CanExecuteOk() => true;

        public void Cleanup() { }
    }
}
