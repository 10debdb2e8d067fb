/*
 * Builds the wear load capacity tab for the ISO strength coefficients. It has a values frame with
 * seven numeric inputs and a limits frame with a wear-type selector and three limit inputs. The
 * constructor creates, frames and subscribes each control. UpdateData syncs the numeric fields
 * through the base helper, and uses IsSaved to decide which way the selector's value flows. It
 * then shows or hides the material loss limit based on the wear type, so the selector must be
 * synced before that check runs.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	internal class CoefficientsWearLoadCapacity : WormStrengthTabBase
	{
		internal NumericInputControl ReferenceWearIntensity_JOT { get; }
		internal NumericInputControl LubricantStructureFactor_WS { get; }
		internal NumericInputControl LubricantStructureFactor_WML { get; }
		internal NumericInputControl StartFactor_WNS { get; }
		internal NumericInputControl PressureFactor_WH { get; }
		internal NumericInputControl MeanSlidingPath_sstar { get; }
		internal NumericInputControl MeanLubricantFilmThicknessMin_hminm { get; }
		public WormPermissibleWearTypeSelect PermissibleWearType { get; }
		internal NumericInputControl MaterialLossLimit_deltamlim { get; }
		internal NumericInputControl WheelNormalFlankLoss_deltaWlimn { get; }
		public NumericInputControl ToothRootThicknessLoss_deltas { get; }

		/// <summary>
		/// The controls are added in display order. The numeric values come first, then the
		/// selector at the head of the limits frame, followed by the three limit inputs.
		/// </summary>
		public CoefficientsWearLoadCapacity(DialogEvents dialogEvents) : base(dialogEvents)
		{
			var valuesGroup = new FrameControl
			{
				HeaderText = Properties.Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Values_Name
			};

			Parent.Add(valuesGroup);

			ReferenceWearIntensity_JOT = AddNumeric(Constants.WormStrengthParametersIso.ReferenceWearIntensity_JOT);
			valuesGroup.Add(ReferenceWearIntensity_JOT);
			dialogEvents.SubscribeToChanges(ReferenceWearIntensity_JOT);

			LubricantStructureFactor_WS = AddNumeric(Constants.WormStrengthParametersIso.LubricantStructureFactor_WS);
			valuesGroup.Add(LubricantStructureFactor_WS);
			dialogEvents.SubscribeToChanges(LubricantStructureFactor_WS);

			LubricantStructureFactor_WML = AddNumeric(Constants.WormStrengthParametersIso.LubricantStructureFactor_WML);
			valuesGroup.Add(LubricantStructureFactor_WML);
			dialogEvents.SubscribeToChanges(LubricantStructureFactor_WML);

			StartFactor_WNS = AddNumeric(Constants.WormStrengthParametersIso.StartFactor_WNS);
			valuesGroup.Add(StartFactor_WNS);
			dialogEvents.SubscribeToChanges(StartFactor_WNS);

			PressureFactor_WH = AddNumeric(Constants.WormStrengthParametersIso.PressureFactor_WH);
			valuesGroup.Add(PressureFactor_WH);
			dialogEvents.SubscribeToChanges(PressureFactor_WH);

			MeanSlidingPath_sstar = AddNumeric(Constants.WormStrengthParametersIso.MeanSlidingPath_sstar);
			valuesGroup.Add(MeanSlidingPath_sstar);
			dialogEvents.SubscribeToChanges(MeanSlidingPath_sstar);

			MeanLubricantFilmThicknessMin_hminm = AddNumeric(Constants.WormStrengthParametersIso.MeanLubricantFilmThicknessMin_hminm);
			valuesGroup.Add(MeanLubricantFilmThicknessMin_hminm);
			dialogEvents.SubscribeToChanges(MeanLubricantFilmThicknessMin_hminm);

			var limitsGroup = new FrameControl
			{
				HeaderText = Properties.Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Limits_Name
			};

			Parent.Add(limitsGroup);

			// Here limitsGroup.Add returns the control it was given, so the selector is created,
			// framed and stored in one statement. It is built directly rather than through
			// AddNumeric because it holds an enum choice rather than a number.
			PermissibleWearType = limitsGroup.Add(new WormPermissibleWearTypeSelect());
			dialogEvents.SubscribeToChanges(PermissibleWearType);

			MaterialLossLimit_deltamlim = AddNumeric(Constants.WormStrengthParametersIso.MaterialLossLimit_deltamlim);
			limitsGroup.Add(MaterialLossLimit_deltamlim);
			dialogEvents.SubscribeToChanges(MaterialLossLimit_deltamlim);

			WheelNormalFlankLoss_deltaWlimn = AddNumeric(Constants.WormStrengthParametersIso.WheelNormalFlankLoss_deltaWlimn);
			limitsGroup.Add(WheelNormalFlankLoss_deltaWlimn);
			dialogEvents.SubscribeToChanges(WheelNormalFlankLoss_deltaWlimn);

			ToothRootThicknessLoss_deltas = AddNumeric(Constants.WormStrengthParametersIso.ToothRootThicknessLoss_deltas);
			limitsGroup.Add(ToothRootThicknessLoss_deltas);
			dialogEvents.SubscribeToChanges(ToothRootThicknessLoss_deltas);
		}

		/// <summary>
		/// Reads the wear load capacity input tab, the IsSaved flag and the computed output tab,
		/// then updates the controls in the same order the constructor built them.
		/// </summary>
		public override void UpdateData(WormDialogHandler handler)
		{
			var input = handler.Input.StrengthInput.IsoAndDin.Coeff.WearLoadCapacityTab;
			var isSaved = handler.IsSaved;
			var output = handler.ComputedWormData.StrengthIsoDin.OutputWindows.Coefficient.WearLoadCapacityTab;

			// With no computed output, the method returns early. The selector then keeps its
			// current value, and the visibility of MaterialLossLimit_deltamlim stays as it was.
			if (output == null)
			{
				return;
			}

			UpdateData(ReferenceWearIntensity_JOT, input.ReferenceWearIntensity_JOT, output.ReferenceWearIntensity_JOT, isSaved);
			UpdateData(LubricantStructureFactor_WS, input.LubricantStructureFactor_WS, output.LubricantStructureFactor_WS, isSaved);
			UpdateData(LubricantStructureFactor_WML, input.LubricantStructureFactor_WML, output.LubricantStructureFactor_WML, isSaved);
			UpdateData(StartFactor_WNS, input.StartFactor_WNS, output.StartFactor_WNS, isSaved);
			UpdateData(PressureFactor_WH, input.PressureFactor_WH, output.PressureFactor_WH, isSaved);
			UpdateData(MeanSlidingPath_sstar, input.MeanSlidingPath_sstar, output.MeanSlidingPath_sstar, isSaved);
			UpdateData(MeanLubricantFilmThicknessMin_hminm, input.MeanLubricantFilmThicknessMin_hminm, output.MeanLubricantFilmThicknessMin_hminm, isSaved);

			// When IsSaved is true, the selector's current choice is written into the input model.
			// Otherwise the model's stored value is loaded into the selector. For example, if the
			// user picks c and the dialog saves, input.PermissibleWearType becomes c.
			if (isSaved)
			{
				input.PermissibleWearType = PermissibleWearType.SelectedEnum;
			}
			else
			{
				PermissibleWearType.Load(input.PermissibleWearType);
			}

			UpdateData(MaterialLossLimit_deltamlim, input.MaterialLossLimit_deltamlim, output.MaterialLossLimit_deltamlim, isSaved);
			UpdateData(WheelNormalFlankLoss_deltaWlimn, input.WheelNormalFlankLoss_deltaWlimn, output.WheelNormalFlankLoss_deltaWlimn, isSaved);

			// This check runs after the selector sync, so it sees the value just saved or loaded.
			// Only type c shows the material loss limit and every other type hides it. Its value
			// is still passed to UpdateData above in both cases.
			if (input.PermissibleWearType == WormPermissibleWearTypeByIso14521.c)
			{
				MaterialLossLimit_deltamlim.IsVisible = true;
			}
			else
			{
				MaterialLossLimit_deltamlim.IsVisible = false;
			}

			UpdateData(ToothRootThicknessLoss_deltas, input.ToothRootThicknessLoss_deltas, output.ToothRootThicknessLoss_deltas, isSaved);
		}
	
		/// <summary>
		/// Returns the resource string that names this tab.
		/// </summary>
		public override string GetName()
		{
			return Properties.Resources.IDS_WormGearing_StrengthIso_CoeffWearLoadCapacity_Name;
		}
	}
}
