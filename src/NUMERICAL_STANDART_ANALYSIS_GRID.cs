/*
 * Lays out the grid for the numerical computation as a fixed sequence of rows in display order.
 * Upper and lower limits for the tooth count and the roller diameter take two consecutive rows
 * each, with the second row unlabelled. This grid has its own copy of AddFullRowInfoParameters.
 * Current links the grid to the table that fills it. LoadDataFromControls adds the selected
 * tooth-count indices to what the base class gathers.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class NumericalStandardAnalysisGrid : StandardAnalysisGridControl
    {
		public ListGridRow NumberTeethInGeneralNormalList { get; protected set; }
		public AnalysisGridRow LimitNumberTeethInGeneralNormalUpper { get; protected set; }
		public AnalysisGridRow Depth { get; protected set; }
		public AnalysisGridRow LimitSizeDUpper { get; protected set; }
		public AnalysisGridRow LimitSizeDLower { get; protected set; }
		public ParameterPair LengthChord { get; protected set; }
		public ParameterPair HeightChord { get; protected set; }
		public ParameterPair LengthNormalChord { get; protected set; }
		public ParameterPair HeightNormalChord { get; protected set; }
		public ParameterPair DimensionM { get; protected set; }

		public ParameterPair GeneralNormalLength { get; protected set; }

		/// <summary>
		/// Not set in the constructor, so GetTable returns null until a caller assigns it.
		/// </summary>
		public NumericalComputationTable Current { get; set; }

		public NumericalStandardAnalysisGrid()
        {
			GeneralNormalLength = AddFullRowInfoParameters(Resources.IDS_GeneralNormalLengthLabel, Resources.IDS_CommonNormalSize);
			NumberTeethInGeneralNormalList = AddListParameterRow(Resources.IDS_NumberTeethInGeneralNormalLabel, Resources.IDS_NumberTeethInGeneralNormal);
			// Unlabelled row for the upper-limit tooth counts, read with the list row above it.
			LimitNumberTeethInGeneralNormalUpper = AddRow("", "");
			Depth = AddRow(Resources.IDS_DepthAnalysisParameterLabel, Resources.IDS_DepthAnalysisParameter);
			Depth.SetCustomLimitHint(Resources.IDS_DepthAnalysisParameterHint);
			DimensionM = AddFullRowInfoParameters(Resources.IDS_RollerDimensionLabel, Resources.IDS_RollerDimension);
			// Here the upper roller-size row comes first with the label, and the unlabelled lower
			// row follows.
			LimitSizeDUpper = AddRow(Resources.IDS_RollerDiameterSizeLabel, Resources.IDS_RollerDiameterSize);
			LimitSizeDLower = AddRow("", "");
			
			LengthChord = AddFullRowInfoParameters(Resources.IDS_LengthChordLabel, Resources.IDS_LengthChord);
			HeightChord = AddFullRowInfoParameters(Resources.IDS_HeightChordLabel, Resources.IDS_HeightChord);
			LengthNormalChord = AddFullRowInfoParameters(Resources.IDS_LengthNormalChordLabel, Resources.IDS_LengthNormalChord);
			HeightNormalChord = AddFullRowInfoParameters(Resources.IDS_HeightNormalChordLabel, Resources.IDS_HeightNormalChord);
		}

        public override StandardAnalysisTable GetTable()
        {
			return Current;
		}

        internal override void LoadDataFromControls(StandardizedControlParameters parameters)
		{
			base.LoadDataFromControls(parameters);

			// The list positions are stored, not tooth counts.
			parameters.SelectedPinionNumberOfTeethInGeneralNormal = NumberTeethInGeneralNormalList.Pinion.GetSelectedItemIndex();
			parameters.SelectedGearNumberOfTeethInGeneralNormal = NumberTeethInGeneralNormalList.Gear.GetSelectedItemIndex();
		}

		/// <summary>
		/// Fills columns 0, 1 and 3 only, leaving the limit columns empty. It then moves to the
		/// next row and adds the pair to the report rows.
		/// </summary>
		protected ParameterPair AddFullRowInfoParameters(string label, string hint)
		{
			ParameterPair row = new ParameterPair(label, hint);
			SetControl(rowCount, 0, row.Label);
			SetControl(rowCount, 1, row.Pinion);
			SetControl(rowCount, 3, row.Gear);
			++rowCount;
			_reportRows.Add(row);
			return row;
		}
	}
}
