/*
 * Computes the numerical-method parameters, shows them in a NumericalStandardAnalysisGrid, and
 * feeds the roller-diameter limits back into the dialog controls. All display work runs inside one
 * dispatcher call. The dialog's roller inputs are restricted to the computed range, and a status
 * message reports whether either roller diameter was corrected. Visibility is left to the base
 * class's default, which does nothing.
 */
using System;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	internal class NumericalComputationTable : StandardAnalysisTable
	{
		NumericalStandardAnalysisGrid grid;
		/// <summary>
		/// Dialog controls that receive the roller-diameter ranges and the status message.
		/// </summary>
		Controls _controls;

		public NumericalComputationTable(NumericalStandardAnalysisGrid grid, Controls controls) : base(grid)
		{
			this.grid = grid;
			_controls = controls;
		}

		public override void Recalculate(DialogData dialogData, CalculatedGearData calculatedGearData)
		{
			NumericalComputationData results = StandardParametersNumerical.CalculateParamNumerical(dialogData, calculatedGearData.GearData);
			dispatcher.Invoke((Action<NumericalComputationData>)ShowRes, results);
		}

		private void ShowRes(NumericalComputationData results)
		{
			if (results == null)
			{
				// When the result is null, the grid is hidden and neither the roller ranges nor
				// the message change.
				grid.IsVisible = false;
				return;
			}

			grid.IsVisible = true;
			grid.NumberTeethInGeneralNormalList.Fill(results.NumberTeethInGeneralNormalForLowerLimit);
			grid.LimitNumberTeethInGeneralNormalUpper.Fill(results.NumberTeethInGeneralNormalForUpperLimit);
			grid.LimitSizeDUpper.Fill(results.SizeDForUpperLimit);
			grid.LimitSizeDLower.Fill(results.SizeDForLowerLimit);
			grid.LengthChord.Fill(results.LengthChord);
			grid.HeightChord.Fill(results.HeightChord);
			grid.LengthNormalChord.Fill(results.LengthNormalChord);
			grid.HeightNormalChord.Fill(results.HeightNormalChord);
			grid.DimensionM.Fill(results.DimensionM);
			grid.Depth.Fill(results.Depth);
			grid.GeneralNormalLength.Fill(results.GeneralNormalLength);

			// The allowed range runs from the lower limit of the lower-limit result to the upper
			// limit of the upper-limit result. For example, lower-limit rows 3.2–3.5 and
			// upper-limit rows 3.4–3.8 give a range of 3.2 to 3.8.
			_controls.PinionMeasuringRollerDiameter.SetRange(new SelroLia.Dialogs.Range(results.SizeDForLowerLimit.Pinion.LowerLimit, results.SizeDForUpperLimit.Pinion.UpperLimit), false);
			_controls.GearMeasuringRollerDiameter.SetRange(new SelroLia.Dialogs.Range(results.SizeDForLowerLimit.Gear.LowerLimit, results.SizeDForUpperLimit.Gear.UpperLimit), false);

			// Pinion is checked first. When both diameters fail, only the pinion message appears.
			if (!results.CheckRollDiameterPinion)
			{
				_controls.LoadMessage(ResultMessage.PinionRollerDiameterCorrected);
			}
			else if (!results.CheckRollDiameterGear)
			{
				_controls.LoadMessage(ResultMessage.GearRollerDiameterCorrected);
			}
			else
			{
				_controls.LoadMessage(ResultMessage.OK);
			}
		}
	}
}
