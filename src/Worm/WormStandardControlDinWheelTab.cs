/*
 * Shows DIN inspection values computed for the worm wheel: the chord, the dimension over rolls
 * with its measuring diameter, and the general normal with its measuring diameter, each with
 * maximum and minimum. The constructor hides the header texts, gives one column the full width and
 * adds the parameters in three blocks separated by rules. UpdateData fills every row from
 * handler.ComputedWormData.StandardControll.Din. Each block passes its own correctness flag, so it
 * reads no input model and no IsSaved flag.
 */
namespace SelroLia.Gears.Plugin.Worm
{
	internal class WormStandardControlDinWheelTab : WormStandardControlTabBase
	{
		internal SingleParameter Chord { get; }
		internal SingleParameter ChordMax { get; }
		internal SingleParameter ChordMin { get; }
		internal SingleParameter MeasureDiameterByRoll { get; }
		internal SingleParameter DimensionByRoll { get; }
		internal SingleParameter DimensionByRollMax { get; }
		internal SingleParameter DimensionByRollMin { get; }
		internal SingleParameter MeasureDiameterGeneralNormal { get; }
		internal SingleParameter GeneralNormal { get; }
		internal SingleParameter GeneralNormalMax { get; }
		internal SingleParameter GeneralNormalMin { get; }


		public WormStandardControlDinWheelTab()
		{
			// With the header row hidden, only the parameter rows themselves are shown.
			HeaderStaticTexts.IsVisible = false;

			// Column 1 gets the whole ratio and columns 2 to 4 get zero, so only one value column
			// takes up space. Index 0 is left as the base class set it.
			WidthRatios[1] = 1.0d;
			WidthRatios[2] = 0.0d;
			WidthRatios[3] = 0.0d;
			WidthRatios[4] = 0.0d;

			// There are three blocks of parameters, each ended by AddSeparator except the last:
			// three chord rows, four roll rows and four general-normal rows.
			Chord = AddParameter(Constants.WormStandardControllParametersDin.ChordWheel);
			ChordMax = AddParameter(Constants.WormStandardControllParametersDin.ChordWheelMax);
			ChordMin = AddParameter(Constants.WormStandardControllParametersDin.ChordWheelMin);
			AddSeparator();

			MeasureDiameterByRoll = AddParameter(Constants.WormStandardControllParametersDin.MeasureDiameterByRollWheel);
			DimensionByRoll = AddParameter(Constants.WormStandardControllParametersDin.DimensionByRollWheel);
			DimensionByRollMax = AddParameter(Constants.WormStandardControllParametersDin.DimensionByRollWheelMax);
			DimensionByRollMin = AddParameter(Constants.WormStandardControllParametersDin.DimensionByRollWheelMin);
			AddSeparator();

			MeasureDiameterGeneralNormal = AddParameter(Constants.WormStandardControllParametersDin.MeasureDiameterGeneralNormalWheel);
			GeneralNormal = AddParameter(Constants.WormStandardControllParametersDin.GeneralNormalWheel);
			GeneralNormalMax = AddParameter(Constants.WormStandardControllParametersDin.GeneralNormalWheelMax);
			GeneralNormalMin = AddParameter(Constants.WormStandardControllParametersDin.GeneralNormalWheelMin);
		}

		/// <summary>
		/// Every value comes from computed data only. This tab never writes anything back to the
		/// handler.
		/// </summary>
		public override void UpdateData(WormDialogHandler handler)
		{
			// This is a short alias for the standard control results, used in every Fill call
			// below.
			var s = handler.ComputedWormData.StandardControll;

			// All three chord rows share WheelChordIsCorrect, so one flag governs the whole block.
			Chord.Fill(s.Din.Chord.Wheel, s.Din.WheelChordIsCorrect);
			ChordMax.Fill(s.Din.ChordMax.Wheel, s.Din.WheelChordIsCorrect);
			ChordMin.Fill(s.Din.ChordMin.Wheel, s.Din.WheelChordIsCorrect);

			// The four roll rows share WheelRusultRollIsCorrect, including the measuring diameter
			// row.
			MeasureDiameterByRoll.Fill(s.Din.MeasureDiameterByRoll.Wheel, s.Din.WheelRusultRollIsCorrect);
			DimensionByRoll.Fill(s.Din.DimensionByRoll.Wheel, s.Din.WheelRusultRollIsCorrect);
			DimensionByRollMax.Fill(s.Din.DimensionByRollMax.Wheel, s.Din.WheelRusultRollIsCorrect);
			DimensionByRollMin.Fill(s.Din.DimensionByRollMin.Wheel, s.Din.WheelRusultRollIsCorrect);

			// In this block the wheel values are separate members of Din rather than the .Wheel
			// part of a pair. All four rows share WheelGeneralNormalIsCorrect.
			MeasureDiameterGeneralNormal.Fill(s.Din.MeasureDiameterGeneralNormalWheel, s.Din.WheelGeneralNormalIsCorrect);
			GeneralNormal.Fill(s.Din.GeneralNormalWheel, s.Din.WheelGeneralNormalIsCorrect);
			GeneralNormalMax.Fill(s.Din.GeneralNormalWheelMax, s.Din.WheelGeneralNormalIsCorrect);
			GeneralNormalMin.Fill(s.Din.GeneralNormalWheelMin, s.Din.WheelGeneralNormalIsCorrect);
		}
	
		/// <summary>
		/// Returns the resource string that names the DIN wheel tab.
		/// </summary>
		public override string GetName()
		{
			return Properties.Resources.IDS_WormGearing_StandardControll_DinWheelTab_Name;
		}
	}
}
