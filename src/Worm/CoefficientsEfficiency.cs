/*
 * Builds the efficiency tab for the ISO strength coefficients. It holds two framed groups of
 * numeric inputs: friction-related factors and power-loss values. The constructor makes each
 * control from its parameter constant with AddNumeric, puts it in its frame and registers it with
 * dialogEvents. UpdateData later pairs each control with the member of the same name in the
 * handler's efficiency input tab and in its computed output tab, in the same order as the controls
 * were built. GetName supplies the resource string that names the tab.
 */
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin.Worm
{
	internal class CoefficientsEfficiency : WormStrengthTabBase
	{
		/// <summary>
		/// Each control is created once in the constructor. These getter-only properties keep the
		/// same instances that UpdateData passes to the base helper each time it runs.
		/// </summary>
		internal NumericInputControl MeanLubricantFilmThickness_hstar { get; }
		internal NumericInputControl BaseFrictionCoefficient_mu0T{ get; }
		internal NumericInputControl SizeFactor_YS { get; }
		internal NumericInputControl GeometryFactor_YG { get; }
		internal NumericInputControl MaterialFactor_YW { get; }
		internal NumericInputControl GeometryFactor_YR { get; }
		public NumericInputControl IdleRunningPowerLoss_PV0 { get; }
		internal NumericInputControl BearingPowerLoss_PVLR { get; }
		internal NumericInputControl SealingPowerLoss_PVD { get; }
		internal NumericInputControl MeshingPowerLoss_PVz { get; }

		public CoefficientsEfficiency(DialogEvents dialogEvents) : base(dialogEvents)
		{
			// The friction frame is added to Parent before the power-loss frame, so it comes first
			// in the tab's children.
			var frictionGroup = new FrameControl
			{
				HeaderText = Properties.Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_Friction_Name
			};

			Parent.Add(frictionGroup);

			// Every field follows the same three steps: create it from its parameter constant, add
			// it to the frame, then call SubscribeToChanges on the dialogEvents object that was
			// also given to the base constructor.
			MeanLubricantFilmThickness_hstar = AddNumeric(Constants.WormStrengthParametersIso.MeanLubricantFilmThickness_hstar);
			frictionGroup.Add(MeanLubricantFilmThickness_hstar);
			dialogEvents.SubscribeToChanges(MeanLubricantFilmThickness_hstar);

			BaseFrictionCoefficient_mu0T = AddNumeric(Constants.WormStrengthParametersIso.BaseFrictionCoefficient_mu0T);
			frictionGroup.Add(BaseFrictionCoefficient_mu0T);
			dialogEvents.SubscribeToChanges(BaseFrictionCoefficient_mu0T);

			SizeFactor_YS = AddNumeric(Constants.WormStrengthParametersIso.SizeFactor_YS);
			frictionGroup.Add(SizeFactor_YS);
			dialogEvents.SubscribeToChanges(SizeFactor_YS);

			GeometryFactor_YG = AddNumeric(Constants.WormStrengthParametersIso.GeometryFactor_YG);
			frictionGroup.Add(GeometryFactor_YG);
			dialogEvents.SubscribeToChanges(GeometryFactor_YG);

			MaterialFactor_YW = AddNumeric(Constants.WormStrengthParametersIso.MaterialFactor_YW);
			frictionGroup.Add(MaterialFactor_YW);
			dialogEvents.SubscribeToChanges(MaterialFactor_YW);

			GeometryFactor_YR = AddNumeric(Constants.WormStrengthParametersIso.GeometryFactor_YR);
			frictionGroup.Add(GeometryFactor_YR);
			dialogEvents.SubscribeToChanges(GeometryFactor_YR);

			// The second frame holds the four power-loss inputs and is added to Parent after all
			// six friction controls are in place.
			var powerLossGroup = new FrameControl
			{
				HeaderText = Properties.Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_PowerLossGroup_Name
			};

			Parent.Add(powerLossGroup);

			IdleRunningPowerLoss_PV0 = AddNumeric(Constants.WormStrengthParametersIso.IdleRunningPowerLoss_PV0);
			powerLossGroup.Add(IdleRunningPowerLoss_PV0);
			dialogEvents.SubscribeToChanges(IdleRunningPowerLoss_PV0);

			BearingPowerLoss_PVLR = AddNumeric(Constants.WormStrengthParametersIso.BearingPowerLoss_PVLR);
			powerLossGroup.Add(BearingPowerLoss_PVLR);
			dialogEvents.SubscribeToChanges(BearingPowerLoss_PVLR);

			SealingPowerLoss_PVD = AddNumeric(Constants.WormStrengthParametersIso.SealingPowerLoss_PVD);
			powerLossGroup.Add(SealingPowerLoss_PVD);
			dialogEvents.SubscribeToChanges(SealingPowerLoss_PVD);

			MeshingPowerLoss_PVz = AddNumeric(Constants.WormStrengthParametersIso.MeshingPowerLoss_PVz);
			powerLossGroup.Add(MeshingPowerLoss_PVz);
			dialogEvents.SubscribeToChanges(MeshingPowerLoss_PVz);
		}

		/// <summary>
		/// Collects three things: the efficiency input tab, the computed efficiency output tab and
		/// the handler's IsSaved flag. The same flag goes to the base UpdateData helper for every
		/// field.
		/// </summary>
		public override void UpdateData(WormDialogHandler handler)
		{
			var input = handler.Input.StrengthInput.IsoAndDin.Coeff.EfficiencyTab;
			var isSaved = handler.IsSaved;
			var output = handler.ComputedWormData.StrengthIsoDin.OutputWindows.Coefficient.EfficiencyTab;

			// With no computed output, the method returns before touching any control. Note that
			// the input tab has already been read by then.
			if (output == null)
			{
				return;
			}

			// There is one call per control, each matching the constructor's fields by name. A new
			// field needs a line here as well as its three constructor lines.
			UpdateData(MeanLubricantFilmThickness_hstar, input.MeanLubricantFilmThickness_hstar, output.MeanLubricantFilmThickness_hstar, isSaved);
			UpdateData(BaseFrictionCoefficient_mu0T, input.BaseFrictionCoefficient_mu0T, output.BaseFrictionCoefficient_mu0T, isSaved);
			UpdateData(SizeFactor_YS, input.SizeFactor_YS, output.SizeFactor_YS, isSaved);
			UpdateData(GeometryFactor_YG, input.GeometryFactor_YG, output.GeometryFactor_YG, isSaved);
			UpdateData(MaterialFactor_YW, input.MaterialFactor_YW, output.MaterialFactor_YW, isSaved);
			UpdateData(GeometryFactor_YR, input.GeometryFactor_YR, output.GeometryFactor_YR, isSaved);
			UpdateData(IdleRunningPowerLoss_PV0, input.IdleRunningPowerLoss_PV0, output.IdleRunningPowerLoss_PV0, isSaved);
			UpdateData(BearingPowerLoss_PVLR, input.BearingPowerLoss_PVLR, output.BearingPowerLoss_PVLR, isSaved);
			UpdateData(SealingPowerLoss_PVD, input.SealingPowerLoss_PVD, output.SealingPowerLoss_PVD, isSaved);
			UpdateData(MeshingPowerLoss_PVz, input.MeshingPowerLoss_PVz, output.MeshingPowerLoss_PVz, isSaved);
		}
	
		/// <summary>
		/// Returns the resource string that names this tab. Nothing here depends on the handler's
		/// data.
		/// </summary>
		public override string GetName()
		{
			return Properties.Resources.IDS_WormGearing_StrengthIso_CoeffEfficiency_Name;
		}
	}
}
