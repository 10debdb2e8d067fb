/*
 * Creates new worm gear pairs. Each new pair takes its calculation, accuracy, strength and control
 * standards from the worm settings, and OK builds the current pair into the document.
 */
using SelroLia.Command;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin.Worm
{
	class CreateWormGearingCommand : BaseWormGearingCommand
	{
		public override int ID
		{
			get
			{
				return 14;
			}
		}

		public CreateWormGearingCommand(TFGearsPlugin plugin, Document document) : base(plugin, document)
		{
		}

		protected override void OnOk()
		{
			base.OnOk();

			// The checks short-circuit: the builder runs only if LongBuildGearChecker passes, and
			// warnings are checked only after a successful build. On success, a fresh pair and
			// handler replace the old ones on the same dialog; on failure, the pair is kept and
			// the diagnostics are shown.
			if (LongBuildGearChecker.Check(_object) && new WormGearBuilder(_object, Document, null).Run() && !_object.HasBlockingWarnings)
			{
				_dialogHandler?.Diagnostics.ClearMessages();
				_object = CreateNewObject();
				_dialogHandler = new WormDialogHandler(this, _wormDialog, _object, Document);
				ReinitAutomenuAndButtons();
			}
			else
			{
				_dialogHandler.ShowDiagnosticMessages();
				ReinitAutomenuAndButtons();
			}
		}

		protected override WormGearPair CreateNewObject()
		{
			var gearPair = base.CreateNewObject();
			var settings = Settings.Instance.WormSettings;

			var input = gearPair.Input;

			input.GeometryInput.WormCalcStandard = settings.CalculationStandard;
			input.AccuracyInput.AccuracyStandard = settings.AccuracyStandard;
			input.StrengthInput.Standard = settings.StrengthStandard;
			input.StandardControllInput.Standard = settings.StandardControllStandard;

			return gearPair;
		}
	}
}
