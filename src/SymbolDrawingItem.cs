/*
 * Holds the two item kinds the assembly generator outputs: a symbol for one gear, and a gearing
 * symbol that links the pinion and gear drawing data with a signed center distance.
 */
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class SymbolDrawingGearItem : ISymbolDrawingItem
    {
        public bool IsInternal { get; set; }
        public bool HideSecondPartInAssembly { get; set; }
        public bool DifferentPartInDetail { get; set; }
        public bool SwapPart { get; set; }
        public SymbolDrawingParameters DrawingData { get; set; }
        public ProjectionOutline FragmentBindingLine { get; internal set; }
        /// <summary>
        /// Has no initializer, so it stays at the enum's default value.
        /// </summary>
        public SymbolDrawingType SymbolDrawingType { get; }
        public bool HighPriority { get; set; }
    }

    internal class SymbolDrawingGearingItem : ISymbolDrawingItem
    {
        public bool IsInternal { get; set; }
        public SymbolDrawingParameters Gear { get; set; }
        public SymbolDrawingParameters Pinion { get; set; }
        /// <summary>
        /// The sign encodes the pair's orientation as chosen in AddGearingItems, and may be
        /// negative.
        /// </summary>
        public double CenterDistance { get; set; }
        public ProjectionOutline FragmentBindingLine { get; set; }
        /// <summary>
        /// Fixed to AssemblyExternal, including for items whose IsInternal is true.
        /// </summary>
        public SymbolDrawingType SymbolDrawingType { get; } = SymbolDrawingType.AssemblyExternal;
    }
}
