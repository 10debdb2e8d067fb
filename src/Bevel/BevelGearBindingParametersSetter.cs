/*
 * Binding check that the bevel command calls before storing a pick; both methods accept any
 * object.
 */
using JetBrains.Annotations;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin.Bevel
{
	[UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
	internal class BevelGearBindingParametersSetter
	{
		public bool CanBindPinion(Object3D pinionBinding) => true;
		public bool CanBindWheel(Object3D pinionBinding) => true;
	}
}
