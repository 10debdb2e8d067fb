/*
 * Defines the read-only force rows of the bevel dialog's force section and the pinion rotation
 * direction selector shown beside them. The selector lists each enum value by its description. The
 * axial and radial groups each hold a pinion and a wheel field in newtons, and both fields are
 * disabled. Their LoadIntermediate methods copy the computed pinion and wheel values out of the
 * power results into those fields.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Bevel
{
	partial class GearingDialog
	{
		internal class BevelPinionRotationDirectionSelect : EnumSelectControl<BevelPinionRotationDirection>
		{
			public BevelPinionRotationDirectionSelect()
				: base(it => it.GetDescription())
			{
				Label = Resources.IDS_BevelOperating_RotationDirection_Name;
			}
		}

		internal class BevelAxialForce : BasePairGroup
		{
			public BevelAxialForce(IControlsData data)
				: base(data)
			{
				Parent.Label = Constants.BevelPowerInput.AxialForce_Fx.Name;
				Parent.HintText = Constants.BevelPowerInput.AxialForce_Fx.Symbol;

				Pinion.Unit = SelroLia.Model.Units.StandardUnits.Force.Newton;
				Wheel.Unit = SelroLia.Model.Units.StandardUnits.Force.Newton;
				// Both fields are display-only, so the values they show come only from
				// LoadIntermediate and never from typing.
				Pinion.IsEnabled = false;
				Wheel.IsEnabled = false;
			}

			internal void LoadIntermediate(BevelGearData data)
			{
				var doubles = data.BevelStandardGeometricalParameters.Power.AxialForce_Fx;
				Pinion.Set(doubles.Pinion);
				Wheel.Set(doubles.Wheel);
			}
		}

		internal class BevelRadialForceForce : BasePairGroup
		{
			public BevelRadialForceForce(IControlsData data)
				: base(data)
			{
				Parent.Label = Constants.BevelPowerInput.RadialForce_Fr.Name;
				Parent.HintText = Constants.BevelPowerInput.RadialForce_Fr.Symbol;

				Pinion.Unit = SelroLia.Model.Units.StandardUnits.Force.Newton;
				Wheel.Unit = SelroLia.Model.Units.StandardUnits.Force.Newton;
				Pinion.IsEnabled = false;
				Wheel.IsEnabled = false;
			}

			internal void LoadIntermediate(BevelGearData data)
			{
				// This mirrors the axial group, but it reads the radial force pair from the same
				// power results.
				var doubles = data.BevelStandardGeometricalParameters.Power.RadialForce_Fr;
				Pinion.Set(doubles.Pinion);
				Wheel.Set(doubles.Wheel);
			}
		}
	}
}
