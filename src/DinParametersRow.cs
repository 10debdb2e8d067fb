/*
 * Pairs one radial backlash entry with one fillet radius entry, both kept as text.
 */
namespace SelroLia.Gears.Plugin
{
    internal class DinParametersRow
    {
        public string RadialBacklash { get; set; }

        public string FilletRadius { get; set; }
    }
}
