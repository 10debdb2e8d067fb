/*
 * Lays out the DIN/ISO analysis grid as a fixed sequence of rows, each placed at the base grid's
 * running row counter. Rows are built in the constructor in display order, so reordering the calls
 * reorders the screen. The paired rows leave the limit columns empty. The table that fills these
 * rows is reached through Current. LoadDataFromControls adds the selected common normal tooth
 * counts to the parameters collected by the base class.
 */
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class DinIsoStandardAnalysisGrid : StandardAnalysisGridControl
    {
		public AnalysisGridRow Offset { get; protected set; }
		public ParameterPair SizeD { get; protected set; }
		public ParameterPair DimensionM { get; protected set; }
		public ParameterPair LengthChord { get; protected set; }
		public ParameterPair HeightChord { get; protected set; }
		public ListGridRow LimitNumberTeethInGeneralNormalLower { get; protected set; }
		public AnalysisGridRow LimitNumberTeethInGeneralNormalUpper { get; protected set; }
		public AnalysisGridRow Depth { get; protected set; }

		public ParameterPair GeneralNormalLength { get; protected set; }
		public SingleParameter OverlapRatioCoefficient { get; protected set; }
		public SingleParameter TransverseOverlapCoefficient { get; protected set; }
		public SingleParameter GenerallOverlapCoefficient { get; protected set; }

		/// <summary>
		/// The constructor never assigns this property, so GetTable returns null until a caller
		/// sets it.
		/// </summary>
		public IsoDin21771 Current { get; set; }

        public DinIsoStandardAnalysisGrid()
        {
			LengthChord = AddFullRowInfoParameters(Resources.IDS_DinIsoLengthChordLabel, Resources.IDS_LengthChord);
			HeightChord = AddFullRowInfoParameters(Resources.IDS_DinIsoHeightChordLabel, Resources.IDS_HeightChord);
			GeneralNormalLength = AddFullRowInfoParameters(Resources.IDS_DinIsoGeneralNormalLengthLabel, Resources.IDS_CommonNormalSize);
			// The list row holds the lower-limit tooth counts. The unlabelled row built right
			// after it holds the upper-limit counts, so the two rows read as one labelled entry.
			LimitNumberTeethInGeneralNormalLower = AddListParameterRow(Resources.IDS_DinIsoNumberTeethInGeneralNormalLabel, Resources.IDS_NumberTeethInGeneralNormal);
			LimitNumberTeethInGeneralNormalUpper = AddRow("", "");
			Depth = AddRow(Resources.IDS_DepthAnalysisParameterLabel, Resources.IDS_DepthAnalysisParameter);
			// The hint is set after AddRow, which presumably applies its default hint first.
			Depth.SetCustomLimitHint(Resources.IDS_DepthAnalysisParameterHint);
			DimensionM = AddFullRowInfoParameters(Resources.IDS_DinIsoRollerDimensionLabel, Resources.IDS_RollerDimension);
			SizeD = AddFullRowInfoParameters(Resources.IDS_DinIsoRollerDiameterSizeLabel, Resources.IDS_RollerDiameterSize);
			// Offset is an AnalysisGridRow. The table hides its gear limit for internal gears.
			Offset = AddRow(Resources.IDS_OffsetLabel, Resources.IDS_Shift);
			AddTitleLabel(Resources.IDS_OverlapCoefficients);
			TransverseOverlapCoefficient = AddParameter(Resources.IDS_EndOverlapCoefficientLabel, Resources.IDS_EndOverlapCoefficient);
			OverlapRatioCoefficient = AddParameter(Resources.IDS_AxialOverlapCoefficientLabel, Resources.IDS_AxialOverlapCoefficient);
			GenerallOverlapCoefficient = AddParameter(Resources.IDS_GeneralOverlapCoefficientLabel, Resources.IDS_GeneralOverlapCoefficient);
		}

		/// <summary>
		/// Puts the label in column 0, the pinion value in column 1 and the gear value in column 3,
		/// leaving limit columns 2 and 4 empty. It then advances rowCount so the next row goes
		/// below, and registers the pair in _reportRows so the pair appears in the report.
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

		public override StandardAnalysisTable GetTable()
		{
			return Current;
		}

		internal override void LoadDataFromControls(StandardizedControlParameters parameters)
		{
			base.LoadDataFromControls(parameters);

			// Stores list indices rather than tooth counts, so the calculation must map each index
			// back to its list entry.
			parameters.SelectedPinionNumberOfTeethInGeneralNormal = LimitNumberTeethInGeneralNormalLower.Pinion.GetSelectedItemIndex();
			parameters.SelectedGearNumberOfTeethInGeneralNormal = LimitNumberTeethInGeneralNormalLower.Gear.GetSelectedItemIndex();
		}
	}
}
