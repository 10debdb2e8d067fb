/*
 * Carries the user's choices into symbol generation: the selected fragments that decide
 * visibility, a projection and flags; SwapPart is copied onto standalone gear items.
 */
using System.Collections.Generic;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class SymbolDrawingInterfaceData
    {
        public List<Fragment3D> SelectedFragments { get; set; } = new List<Fragment3D>();
        public SelroLia.Model.Model3D.Projection Projection { get; set; }
        public bool DifferentPartInDetail { get; set; }
        public bool SwapPart { get; set; }
    }
}
