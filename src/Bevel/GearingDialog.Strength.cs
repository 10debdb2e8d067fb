/*
 * Builds the strength panel, a tab control with one standard-strength group. That group holds a
 * strength-standard selector and the ISO 10300 group, which contains gearing, pinion and wheel
 * sub-groups plus buttons for coefficients and results. Load and save calls pass from
 * StrengthParams through StrengthStandardParams down to the ISO group. The ISO group's two buttons
 * are re-exposed at the top so callers can reach them directly.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Bevel
{
	partial class GearingDialog
	{
		private class StrengthParams
		{

			public TabControl Parent
			{
				get;
			}

			/// <summary>
			/// Each access reads through two levels of nesting. Both levels are assigned in their
			/// constructors.
			/// </summary>
			public ButtonControl IsoCoeffsButton => StrengthStandardParams.StrengthStandardIsoParams.ShowCoefficientsButton;
			public ButtonControl IsoResultsButton => StrengthStandardParams.StrengthStandardIsoParams.ShowResultsButton;

			internal StrengthStandardParams StrengthStandardParams { get; }

			public StrengthParams(IControlsData data)
			{
				Parent = new TabControl();

				StrengthStandardParams = new StrengthStandardParams(data);
				Parent.Tabs.Add(new Tab { Control = StrengthStandardParams.Parent });
			}

			internal void LoadInput(BevelGearPair bevelGear)
			{
				StrengthStandardParams.LoadInput(bevelGear);
			}

			internal void SaveInput(BevelGearPair bevelGear)
			{
				StrengthStandardParams.SaveInput(bevelGear);
			}
		}

		internal class StrengthStandardSelect : EnumSelectControl<StrengthStandard>
		{
			public StrengthStandardSelect()
				: base(it => it.GetDescription())
			{
				Label = Resources.IDS_BevelStandardStrength_Standard;
			}
		}

		internal class BevelMethodBSwitchSelect : EnumSelectControl<BevelMethodBSwitch>
		{
			public BevelMethodBSwitchSelect()
				: base(it => it.GetDescription())
			{
				Label = Resources.IDS_BevelStandardStrength_Method;
				// Method B2 stays in the list but is disabled, so it is shown and cannot be
				// picked.
				SetEnumItemEnabled(BevelMethodBSwitch.MethodB2, false);
			}
		}

		private class StrengthStandardParams
		{
			private readonly IControlsData _data;

			public GroupControl Parent { get; }

			public StrengthStandardSelect StrengthStandardSelect
			{
				get;
			}

			public StrengthStandardIsoParams StrengthStandardIsoParams
			{
				get;
			}

			public StrengthStandardParams(IControlsData data)
			{
				_data = data;
				Parent = new GroupControl
				{
					Label = Resources.IDS_BevelStandardStrength_Title,
				};

				StrengthStandardSelect = Parent.Add(new StrengthStandardSelect());

				StrengthStandardIsoParams = new StrengthStandardIsoParams(data);

				Parent.Add(StrengthStandardIsoParams.Parent);
			}

			internal void LoadInput(BevelGearPair bevelGear)
			{
				StrengthStandardSelect.SelectedEnum = bevelGear.Parameters.StrengthInput.StrengthStandard;
				// The ISO group is visible only when the stored standard is ISO10300. It is still
				// loaded when hidden, and this method does not react to later changes in the
				// selector.
				StrengthStandardIsoParams.Parent.IsVisible = bevelGear.Parameters.StrengthInput.StrengthStandard == StrengthStandard.ISO10300;
				StrengthStandardIsoParams.LoadInput(bevelGear);
			}

			internal void SaveInput(BevelGearPair bevelGear)
			{
				bevelGear.Parameters.StrengthInput.StrengthStandard = StrengthStandardSelect.SelectedEnum;
				// The ISO parameters are saved whatever standard is selected, so they persist
				// across a switch of standards.
				StrengthStandardIsoParams.SaveInput(bevelGear);
			}
		}

		private partial class StrengthStandardIsoParams
		{
			private readonly IControlsData _data;

			public GroupControl Parent
			{
				get;
			}

			public BevelMethodBSwitchSelect BevelMethodBSwitchSelect
			{
				get;
			}

			public StrengthStandardIsoGearingParams GearingParams
			{
				get;
			}

			public StrengthStandardIsoPinionParams PinionParams
			{
				get;
			}

			public StrengthStandardIsoWheelParams WheelParams
			{
				get;
			}

			public ButtonControl ShowCoefficientsButton { get; private set; }

			public ButtonControl ShowResultsButton { get; private set; }

			public TabControl Tabs { get; }
		}
	}
}
