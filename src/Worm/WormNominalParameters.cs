/*
 * Collects the seven nominal-parameter panels into one TabControl, with one tab per panel in list
 * order. UpdateData forwards the handler to each panel in that same order. Each panel supplies its
 * tab content through GetParent.
 */
using System.Collections.Generic;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormNominalParameters
    {
        /// <summary>
        /// The order of creation fixes both the tab order and the update order.
        /// </summary>
        private readonly List<IWormDialog> _controls;
        public TabControl Parent { get; }
        
        public WormNominalParameters()
        {
            Parent = new TabControl();
            _controls = new List<IWormDialog>
            {
                new WormMainNominalParams(),
                new WormAngleNominalParams(),
                new WormDiameterNominalParams(),
                new WormToothNominalParams(),
                new WormThicknessNominalParams(),
                new WormWidthNominalParams(),
                new WormToolNominalParams()
            };
            foreach (var control in _controls)
            {
                Parent.Tabs.Add(new Tab
                {
                    Control = control.GetParent()
                });
            }
        }

        internal void UpdateData(WormDialogHandler dialogHandler)
        {
            foreach (var control in _controls)
            {
                control.UpdateData(dialogHandler);
            }
        }
    }
}
