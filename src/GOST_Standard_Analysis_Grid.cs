/*
 * Lays out the GOST analysis grid in three blocks: measured rows with limits, a recommendation
 * block, and an information block with its own header row. Every row is placed at the base class's
 * rowCount, which each helper advances. This makes construction order the display order. Several
 * quantities take two consecutive rows, an upper and a lower one, with the second left unlabelled.
 * The constructor ends by attaching a Gost16532 table, which GetTable returns unless Current is
 * replaced. LoadDataFromControls adds the user's common normal tooth counts to the parameters
 * gathered by the base class.
 */
using System;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{

	internal class GostStandardAnalysisGrid : StandardAnalysisGridControl
    {
		/// <summary>
		/// Each curvature-radius row gets a top-point or bottom-point hint after creation to mark
		/// which limit it shows.
		/// </summary>
		public AnalysisGridRow CurvatureRadiusAtPointsDefiningChord { get; protected set; }
		public AnalysisGridRow CurvatureRadiusAtPointsDefiningNormalLower { get; protected set; }
		public AnalysisGridRow CurvatureRadiusAtPointsDefiningNormalUpper { get; protected set; }
		public AnalysisGridRow LimitGeneralNormalLength { get; protected set; }
		public AnalysisGridRow CurvatureRadiusAtContactPointsLower { get; protected set; }
		public AnalysisGridRow CurvatureRadiusAtContactPointsUpper { get; protected set; }
		public AnalysisGridRow TopDiameter { get; protected set; }
		public AnalysisGridRow BottomDiameter { get; protected set; }
		public AnalysisGridRow Offset { get; protected set; }
		public AnalysisGridRow CurvatureRadiusAtBoundaryPoints { get; protected set; }
		public ParameterLimitControls InterferentionParameter { get; protected set; }

		public AnalysisGridRow NormalThicknessTop { get; protected set; }
		public ParameterLimitControls EndOverlapCoefficient { get; protected set; }
		public ParameterLimitControls AxialOverlapCoefficient { get; protected set; }
		public StaticTextControl RecommendationLabel { get; protected set; }
		public ParameterPair LengthChord { get; protected set; }
		public ParameterPair HeightChord { get; protected set; }
		public DefaultParameterPair NumberTeethInGeneralNormal { get; protected set; }
		public ParameterPair SizeD { get; protected set; }
		public ParameterPair DimensionM { get; protected set; }
		public SingleParameter GenerallOverlapCoefficient { get; protected set; }
		public GostTable Current { get; set; }

        public GostStandardAnalysisGrid()
        {
			CurvatureRadiusAtPointsDefiningChord = AddRow(Resources.IDS_CurvatureRadiusAtPointsDefiningChordLabel, Resources.IDS_CurvatureRadiusAtPointsDefiningChord);
			CurvatureRadiusAtPointsDefiningChord.SetBottomPointHint();
			CurvatureRadiusAtPointsDefiningNormalLower = AddRow(Resources.IDS_CurvatureRadiusAtPointsDefiningNormalLabel, Resources.IDS_CurvatureRadiusAtPointsDefiningNormal);
			CurvatureRadiusAtPointsDefiningNormalLower.SetBottomPointHint();
			// A one-space label with an empty hint makes this row read as the upper half of the
			// row above.
			CurvatureRadiusAtPointsDefiningNormalUpper = AddRow(" ", "");
			CurvatureRadiusAtPointsDefiningNormalUpper.SetTopPointHint();

			// In this pair the upper row comes first and carries the label. This reverses the
			// lower-then-upper order of the normal-defining pair above.
			CurvatureRadiusAtContactPointsUpper = AddRow(Resources.IDS_CurvatureRadiusAtContactPointsLabel, Resources.IDS_CurvatureRadiusAtContactPoints);
			CurvatureRadiusAtContactPointsUpper.SetTopPointHint();
			// Gost16532 hides this unlabelled lower row and Gost19274 shows it again.
			CurvatureRadiusAtContactPointsLower = AddRow("", "");
			CurvatureRadiusAtContactPointsLower.SetBottomPointHint();
			
			TopDiameter = AddRow(Resources.IDS_TipDiameterLabel, Resources.IDS_TipDiameter);
			BottomDiameter = AddRow(Resources.IDS_BottomDiameterLabel, Resources.IDS_BottomDiameter);
			Offset = AddRow(Resources.IDS_OffsetLabel, Resources.IDS_Shift);
			CurvatureRadiusAtBoundaryPoints = AddRow(Resources.IDS_CurvatureRadiusAtBoundaryPointsLabel, Resources.IDS_CurvatureRadiusAtBoundaryPoints);
			CurvatureRadiusAtBoundaryPoints.SetBottomPointHint();
			InterferentionParameter = AddSingleControlsRow(Resources.IDS_InterferentionParameterLabel, Resources.IDS_InterferentionParameter);

			// The recommendation title starts at column 1 and spans four columns, covering both
			// pinion and gear value and limit columns. rowCount is advanced by hand because no
			// helper is used.
			RecommendationLabel = new StaticTextControl { Text = Resources.IDS_RecommendationParametersTitle };
			SetControl(rowCount, 1, RecommendationLabel);
			SetColumnSpan(rowCount, 1, 4);
			++rowCount;

			NormalThicknessTop = AddRow(Resources.IDS_NormalThicknessTopLabel, Resources.IDS_NormalThicknessTop);
			NormalThicknessTop.SetCustomLimitHint(Resources.IDS_NormalThicknessTopToothLimitLabel);
			EndOverlapCoefficient = AddSingleControlsRow(Resources.IDS_EndOverlapCoefficientLabel, Resources.IDS_EndOverlapCoefficient);
			AxialOverlapCoefficient = AddSingleControlsRow(Resources.IDS_AxialOverlapCoefficientLabel, Resources.IDS_AxialOverlapCoefficient);
			// A title label marks the start of the information block.
			AddTitleLabel(Resources.IDS_InformationParametersTitle);

			// Header row for the information block: pinion, limit, gear, limit in columns 1 to 4,
			// with the limit captions centred.
			SetControl(rowCount, 1, new StaticTextControl { Text = Resources.IDS_PinionLabel });
			SetControl(rowCount, 2, new StaticTextControl { Text = Resources.IDS_Limit, HorizontalAlignment = HorizontalAlignment.Center });
			SetControl(rowCount, 3, new StaticTextControl { Text = Resources.IDS_GearLabel });
			SetControl(rowCount, 4, new StaticTextControl { Text = Resources.IDS_Limit, HorizontalAlignment = HorizontalAlignment.Center });
			++rowCount;

			LengthChord = AddInfoParameters(Resources.IDS_LengthChordLabel, Resources.IDS_LengthChord);
			HeightChord = AddInfoParameters(Resources.IDS_HeightChordLabel, Resources.IDS_HeightChord);
			// The tooth-count pair is built with a lock state that LoadDataFromControls reads
			// back.
			NumberTeethInGeneralNormal = AddDefaultInfoParameters(Resources.IDS_NumberTeethInGeneralNormalLabel, Resources.IDS_NumberTeethInGeneralNormal);
			LimitGeneralNormalLength = AddRow(Resources.IDS_GeneralNormalLengthLabel, Resources.IDS_CommonNormalSize);
			// The common normal length row carries its own custom limit hint.
			LimitGeneralNormalLength.SetCustomLimitHint(Resources.IDS_GeneralNormalLimitHint);
			SizeD = AddInfoParameters(Resources.IDS_RollerDiameterSizeLabel, Resources.IDS_RollerDiameterSize);
			DimensionM = AddInfoParameters(Resources.IDS_RollerDimensionLabel, Resources.IDS_RollerDimension);
			GenerallOverlapCoefficient = AddParameter(Resources.IDS_GeneralOverlapCoefficientLabel, Resources.IDS_GeneralOverlapCoefficient);
			// Every new grid starts with the GOST 16532 variant. Assigning Current later switches
			// the visibility rules applied by RefreshTable.
			Current = new Gost16532(this);
		}

        public override StandardAnalysisTable GetTable()
        {
			return Current;
        }

        internal override void LoadDataFromControls(StandardizedControlParameters parameters)
		{
			base.LoadDataFromControls(parameters);

			// A user tooth count is used only while its lock box is unchecked. The value is copied
			// even when unused.
			parameters.PinionNumberOfTeethInGeneralNormal.UseValue = NumberTeethInGeneralNormal.Pinion.LockState == CheckState.Unchecked;
			// Math.Round uses banker's rounding by default, so 3.6 becomes 4 and 2.5 becomes 2
			// before the cast.
			parameters.PinionNumberOfTeethInGeneralNormal.Value = (int)Math.Round(NumberTeethInGeneralNormal.Pinion.Value);
			parameters.GearNumberOfTeethInGeneralNormal.UseValue = NumberTeethInGeneralNormal.Gear.LockState == CheckState.Unchecked;
			parameters.GearNumberOfTeethInGeneralNormal.Value = (int)Math.Round(NumberTeethInGeneralNormal.Gear.Value);
		}
	}
}
