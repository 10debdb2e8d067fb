/*
 * Items expose which of two symbol drawing kinds they use: single external or assembly external.
 */
namespace SelroLia.Gears.Plugin
{
    interface ISymbolDrawingItem
    {
        SymbolDrawingType SymbolDrawingType { get; }
    }

	internal enum SymbolDrawingType
	{
		SingleExternal,
		AssemblyExternal
	}
}
