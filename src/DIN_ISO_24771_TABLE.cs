/*
 * Computes the DIN/ISO standardized gear parameters and copies them into the rows of a
 * DinIsoStandardAnalysisGrid. Recalculate runs the calculation on the calling thread and then
 * shows the results through the dispatcher captured by the base class. A null result hides the
 * whole grid. UpdateControlsVisibility depends only on the dialog data, so the base RefreshTable
 * can run it after the results are shown.
 */
using System;

namespace SelroLia.Gears.Plugin
{
	internal class IsoDin21771 : StandardAnalysisTable
    {
		DinIsoStandardAnalysisGrid grid;

		public IsoDin21771(DinIsoStandardAnalysisGrid grid) : base(grid)
		{
			this.grid = grid;
		}

		public override void Recalculate(DialogData dialogData, CalculatedGearData calculatedGearData)
		{
			DinIso21771StandardizedData results = StandartParametersDinIso.CalculateParamDINISO(dialogData, calculatedGearData.GearData);
			// Invoke blocks until ShowRes returns, so the grid is filled before RefreshTable goes
			// on to adjust visibility.
			dispatcher.Invoke((Action<DinIso21771StandardizedData>)ShowRes, results);
		}

		private void ShowRes(DinIso21771StandardizedData results)
		{
			// A null result hides the grid and leaves the rows holding their previous values.
			if (results == null)
			{
				grid.IsVisible = false;
				return;
			}

			grid.IsVisible = true;
			grid.Offset.Fill(results.Offset);
			grid.SizeD.Fill(results.SizeD);
			grid.DimensionM.Fill(results.DimensionM);
			grid.LengthChord.Fill(results.LengthChord);
			grid.HeightChord.Fill(results.HeightChord);

			grid.LimitNumberTeethInGeneralNormalLower.Fill(results.NumberTeethInGeneralNormalForLowerLimit);
			grid.LimitNumberTeethInGeneralNormalUpper.Fill(results.NumberTeethInGeneralNormalForUpperLimit);
			grid.Depth.Fill(results.Depth);
			grid.GeneralNormalLength.Fill(results.GeneralNormalLength);

			grid.OverlapRatioCoefficient.Fill(results.OverlapRatioCoefficient);
			grid.TransverseOverlapCoefficient.Fill(results.TransverceOverlapCoefficient);
			grid.GenerallOverlapCoefficient.Fill(results.GenerallOverlapCoefficient);
		}

		public override void UpdateControlsVisibility(DialogData dialogData)
		{
			if (dialogData.Type == Type.Internal)
			{
				grid.Offset.GearControls.HideLimit();
			}
			else
			{
				grid.Offset.GearControls.ShowLimit();
			}

			// An internal gear with a non-zero tooth leaning angle hides the gear-side common
			// normal length, tooth counts, depth and gear label. Any other combination shows them
			// again, so switching back restores the rows.
			if (dialogData.Type == Type.Internal && !Utils.DoublesAreEqual(dialogData.ToothLeaningAngle, 0))
            {
				grid.GeneralNormalLength.Gear.IsVisible = false;
				grid.LimitNumberTeethInGeneralNormalLower.Gear.Hide();
				grid.LimitNumberTeethInGeneralNormalUpper.GearControls.Hide();
				grid.Depth.GearControls.Hide();
				grid.GearLabel.IsVisible = false;
			}
			else
            {
				grid.GeneralNormalLength.Gear.IsVisible = true;
				grid.LimitNumberTeethInGeneralNormalLower.Gear.Show();
				grid.LimitNumberTeethInGeneralNormalUpper.GearControls.Show();
				grid.Depth.GearControls.Show();
				grid.GearLabel.IsVisible = true;
			}
		}
    }
}
