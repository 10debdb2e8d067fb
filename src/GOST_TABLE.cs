/*
 * Computes the GOST standardized parameters and writes them into a GostStandardAnalysisGrid on the
 * dispatcher thread. The base GostTable holds the shared filling logic and the offset-limit rule
 * for internal gears. Two subclasses differ only in which interference and contact-point controls
 * they show. The constructor is protected, so a table is always one of those subclasses. ShowRes
 * also passes the dialog's stored common normal tooth-count settings to the tooth-count row.
 */
using System;

namespace SelroLia.Gears.Plugin
{
	internal class GostTable : StandardAnalysisTable
	{
		protected GostStandardAnalysisGrid grid;

		/// <summary>
		/// Protected, so only Gost16532 and Gost19274 can create a table.
		/// </summary>
		protected GostTable(GostStandardAnalysisGrid grid) : base(grid)
		{
			this.grid = grid;
		}

		protected GostStanardizedAnalysisData Calculate(DialogData dialogData, GearData gearData)
		{
			return StandardParametersGost.CalculateParam(dialogData, gearData);
		}

		public override void Recalculate(DialogData dialogData, CalculatedGearData calculatedGearData)
		{
			GostStanardizedAnalysisData results = Calculate(dialogData, calculatedGearData.GearData);
			// The calculation runs on the caller's thread. Only the display is marshalled, and
			// Invoke waits for it to finish.
			dispatcher.Invoke((Action<GostStanardizedAnalysisData, DialogData>)ShowRes, results, dialogData);
		}

		private void ShowRes(GostStanardizedAnalysisData results, DialogData dialogData)
		{
			// Null results hide the grid without clearing the rows.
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

			grid.NormalThicknessTop.Fill(results.NormalThicknessTop);
			grid.CurvatureRadiusAtPointsDefiningChord.Fill(results.CurvatureRadiusAtPointsDefiningChord);
			grid.CurvatureRadiusAtPointsDefiningNormalLower.Fill(results.CurvatureRadiusAtPointsDefiningNormalForLowerLimit);
			grid.CurvatureRadiusAtPointsDefiningNormalUpper.Fill(results.CurvatureRadiusAtPointsDefiningNormalForUpperLimit);
			grid.CurvatureRadiusAtContactPointsLower.Fill(results.CurvatureRadiusAtContactPointsForLowerLimit);
			grid.CurvatureRadiusAtContactPointsUpper.Fill(results.CurvatureRadiusAtContactPointsForUpperLimit);
			grid.TopDiameter.Fill(results.TopDiameter);
			grid.BottomDiameter.Fill(results.BottomDiameter);
			grid.CurvatureRadiusAtBoundaryPoints.Fill(results.CurvatureRadiusAtBoundaryPoints);
			grid.InterferentionParameter.Fill(results.IneteferentionParameter);
			grid.EndOverlapCoefficient.Fill(results.EndOverlapCoefficient);
			grid.AxialOverlapCoefficient.Fill(results.AxialOverlapCoefficient);
			grid.GenerallOverlapCoefficient.Fill(results.GenerallOverlapCoefficient);
			grid.LimitGeneralNormalLength.Fill(results.GeneralNormalLength);

			// The user's tooth-count settings, with their use flags, are passed along with the
			// computed count. This lets the row display them side by side.
			var words = dialogData.OperatingCharacteristics.StandardizedControlParameters.PinionNumberOfTeethInGeneralNormal;
			var words1 = dialogData.OperatingCharacteristics.StandardizedControlParameters.GearNumberOfTeethInGeneralNormal;
			grid.NumberTeethInGeneralNormal.Fill(results.NumberTeethInGeneralNormal, words, words1);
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
		}
	}

	/// <summary>
	/// The GOST 16532 variant hides the interference limit and the lower contact-point row after
	/// the base offset rule has run.
	/// </summary>
	internal class Gost16532 : GostTable
    {
		public Gost16532(GostStandardAnalysisGrid grid) : base(grid)
		{
		}

        public override void UpdateControlsVisibility(DialogData dialogData)
        {
            base.UpdateControlsVisibility(dialogData);

			grid.InterferentionParameter.HideLimit();
			grid.CurvatureRadiusAtContactPointsLower.Hide();
		}
    }

	/// <summary>
	/// The GOST 19274 variant undoes the changes made by Gost16532, so switching between variants
	/// on the same grid restores these controls.
	/// </summary>
	internal class Gost19274 : GostTable
    {
		public Gost19274(GostStandardAnalysisGrid grid) : base(grid)
		{
		}

        public override void UpdateControlsVisibility(DialogData dialogData)
        {
            base.UpdateControlsVisibility(dialogData);
			grid.InterferentionParameter.ShowLimit();
			grid.CurvatureRadiusAtContactPointsLower.Show();
		}
    }
}
