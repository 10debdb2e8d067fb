/*
 * A toggle for the intersections setting, switching between the ControlIntersectionParamer values
 * NonControl and Control, labelled from resources.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Mechanism
{
	internal class IntersectionParameterToggle : EnumToggleControl<ControlIntersectionParamer>
	{
		public IntersectionParameterToggle()
			: base(ControlIntersectionParamer.NonControl, ControlIntersectionParamer.Control)
		{
			Text = Resources.IDS_PinionChain_ConsiderIntersections;
		}
	}
}
