/*
 * Four manufacturing variants, numbered zero to three, from WormCutter to SideCutter.
 */
namespace SelroLia.Gears.Plugin
{
    internal enum ManufacturingVariant { WormCutter, Rack, Cutter, SideCutter }
}
