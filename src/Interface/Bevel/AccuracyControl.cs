/*
 * Shows a modal dialog with three tabs, for kinematic, smoothness and contact accuracy norms. Each
 * tab holds the coefficient grid of one norm-controls object. Edits in any grid are passed on as a
 * single OnInputChanged event from the window. LoadInput fills every group from the gear pair's
 * stored accuracy input and the computed accuracy results, and SaveInput writes the edited values
 * back into that same input. The kinematic group builds nine parameter controls and moves their
 * values through the base-class Set and UpdateParameter helpers.
 */
using System;
using System.Windows;
using SelroLia.Dialogs;
using SelroLia.Dialogs.CloseActions;
using SelroLia.Dialogs.Interface;
using SelroLia.Gears.Plugin.Bevel;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin.Interface.Bevel
{
	class StandardAccuracyAnalysisWindow : ModalDialog, IStandardAccuracyAnalysisWindow
	{
		/// <summary>
		/// Raised with the window as sender after any of the three tab groups reports a change; the
		/// null-conditional invoke does nothing when there are no subscribers.
		/// </summary>
		public event EventHandler OnInputChanged;

		readonly AccuracyKinematicNormControls _kinematicNormControls;
		readonly AccuracySmoothnessNormControls _smoothnessNormControls;
		readonly AccuracyContactNormControls _contactNormControls;

		public StandardAccuracyAnalysisWindow()
			: base(Resources.IDS_BevelAccuracyGostParameters_ParametersTitle)
		{
			_kinematicNormControls = new AccuracyKinematicNormControls();
			_smoothnessNormControls = new AccuracySmoothnessNormControls();
			_contactNormControls = new AccuracyContactNormControls();

			// Tabs appear in call order, so the kinematic tab comes first and the contact tab
			// comes last.
			this.AppendTab(_kinematicNormControls.CoeffGrid, Resources.IDS_BevelAccuracyGostParameters_Kinematic);
			this.AppendTab(_smoothnessNormControls.CoeffGrid, Resources.IDS_BevelAccuracyGostParameters_Smothness);
			this.AppendTab(_contactNormControls.CoeffGrid, Resources.IDS_BevelAccuracyGostParameters_Contact);

			// All three groups share one handler, so a subscriber only has to listen to the
			// window.
			_kinematicNormControls.OnInputChanged += OnControlsInputChanged;
			_smoothnessNormControls.OnInputChanged += OnControlsInputChanged;
			_contactNormControls.OnInputChanged += OnControlsInputChanged;
		}

		void OnControlsInputChanged(object sender, EventArgs e)
		{
			// The group's own sender is replaced by the window, and the original arguments are
			// dropped in favour of EventArgs.Empty.
			OnInputChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Each group reads its own section of the same gear pair and computed data, so the groups
		/// do not depend on each other's loading.
		/// </summary>
		public void LoadInput(BevelGearPair bevelGear, ComputedBevelData computedBevelData)
		{
			_kinematicNormControls.LoadInput(bevelGear, computedBevelData);
			_smoothnessNormControls.LoadInput(bevelGear, computedBevelData);
			_contactNormControls.LoadInput(bevelGear, computedBevelData);
		}

		public void SaveInput(BevelGearPair bevelGear)
		{
			_kinematicNormControls.SaveInput(bevelGear);
			_smoothnessNormControls.SaveInput(bevelGear);
			_contactNormControls.SaveInput(bevelGear);
		}
	}

	/// <summary>
	/// Kinematic norms group: single rows hold one value, and pairs hold separate gear and pinion
	/// values.
	/// </summary>
	class AccuracyKinematicNormControls : BaseCoefficientControls
	{
		public NumericInputControl FDashi0Param { get; }
		public NumericControlPair FDashiParam { get; }
		public NumericControlPair FrParam { get; }
		public NumericControlPair FcParam { get; }
		public NumericInputControl FDoubleDashiSumm0Param { get; }
		public NumericInputControl FupsilonjParam { get; }
		public NumericControlPair KParameter { get; }
		public NumericControlPair FpkParam { get; }
		public NumericControlPair FpParam { get; }

		public AccuracyKinematicNormControls()
		{
			// Single-value rows are placed across both columns, because they have no gear and
			// pinion split.
			FDashi0Param = AddSingleParameter(Constants.BevelAccuracyParametersGost.FDashi0Param, false, true, "", ColumnPosition.BothColumns);
			FDashiParam = AddPair(Constants.BevelAccuracyParametersGost.FDashiParam, false, true);
			FrParam = AddPair(Constants.BevelAccuracyParametersGost.FrParam, false, true);
			FcParam = AddPair(Constants.BevelAccuracyParametersGost.FcParam, false, true);
			FDoubleDashiSumm0Param = AddSingleParameter(Constants.BevelAccuracyParametersGost.FDoubleDashiSumm0Param, false, true, "", ColumnPosition.BothColumns);
			FupsilonjParam = AddSingleParameter(Constants.BevelAccuracyParametersGost.FupsilonjParam, false, true, "", ColumnPosition.BothColumns);
			// Unlike the other rows, k is added with its last flag false, and both of its sides
			// are then restricted to integers.
			KParameter = AddPair(Constants.BevelAccuracyParametersGost.kParameter, false, false);
			SetKParameterRange(KParameter.Gear);
			SetKParameterRange(KParameter.Pinion);
			FpkParam = AddPair(Constants.BevelAccuracyParametersGost.FpkParam, false, true);
			FpParam = AddPair(Constants.BevelAccuracyParametersGost.FpParam, false, true);
		}

		static void SetKParameterRange(NumericInputControl control)
		{
			control.IsIntegral = true;
			// The lower bound is 1, so a value of 0 or a negative value falls outside the range;
			// the upper bound is the general real maximum.
			control.Range = new Range(1, Range.AnyRealValue.Max);
		}

		internal void LoadInput(BevelGearPair bevelGear, ComputedBevelData computedBevelData)
		{
			var input = bevelGear.Parameters.AccuracyInput.AccuracyGostInput.KinematicNorms;
			var res = computedBevelData.AccuracyAnalysisGost.Kinematics;
			Set(FDashi0Param, input.FDashi0Param, res.FDashi0Param);
			Set(FDashiParam, input.FDashiParam, res.FDashiParam);
			Set(FrParam, input.FrParam, res.FrParam);
			Set(FcParam, input.FcParam, res.FcParam);
			Set(FDoubleDashiSumm0Param, input.FDoubleDashiSumm0Param, res.FDoubleDashiSumm0Param);
			Set(FupsilonjParam, input.FupsilonjParam, res.FupsilonjParam);
			// k takes two computed values, pinion first and then wheel, where the other pairs take
			// a single result object.
			Set(KParameter, input.KParameter, res.kParameterPinion, res.kParameterWheel);
			Set(FpkParam, input.FpkParam, res.FpkParam);
			Set(FpParam, input.FpParam, res.FpParam);
		}

		internal void SaveInput(BevelGearPair bevelGear)
		{
			// Writes into the same KinematicNorms object that LoadInput reads, so a load followed
			// by a save round-trips the same nine entries.
			var input = bevelGear.Parameters.AccuracyInput.AccuracyGostInput.KinematicNorms;
			UpdateParameter(FDashi0Param, input.FDashi0Param);
			UpdateParameter(FDashiParam, input.FDashiParam);
			UpdateParameter(FrParam, input.FrParam);
			UpdateParameter(FcParam, input.FcParam);
			UpdateParameter(FDoubleDashiSumm0Param, input.FDoubleDashiSumm0Param);
			UpdateParameter(FupsilonjParam, input.FupsilonjParam);
			UpdateParameter(KParameter, input.KParameter);
			UpdateParameter(FpkParam, input.FpkParam);
			UpdateParameter(FpParam, input.FpParam);
		}
	}
}
