/*
 * Creates bevel gearing. New pairs take their calculation, geometric analysis and accuracy
 * standards from the bevel settings. Ok builds the gearing from a fresh copy of the edited pair.
 */
using SelroLia.Command;
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;

// ReSharper disable LocalizableElement

namespace SelroLia.Gears.Plugin.Bevel
{
	/// <summary>Создание конических передач</summary>
	internal class CreateBevelGearingCommand : BaseBevelGearingCommand
	{
		public CreateBevelGearingCommand(TFGearsPlugin gearsPlugin, Document document) : base(gearsPlugin, document)
		{ }
    
		public override BevelGearPair CreateNewGearPair()
		{
			var createBevelGearingCommand = base.CreateNewGearPair();

			var settings = Settings.Instance.BevelSettings;

			// ReSharper disable once HeapView.ObjectAllocation.Evident
			var gearingInput = createBevelGearingCommand.Parameters;
			gearingInput.GeometryCalcInput.CalcStandard = settings.CalculationStandard;
			gearingInput.GeometryAnalysis.Standard = settings.GeometricAnalysisStandard;
			gearingInput.AccuracyInput.AccuracyStandard = settings.AccuracyStandard;

			return createBevelGearingCommand;
		}

		protected override void OnOk()
		{
			// Сохраняем введённые параметры
			_propWindowHandler.SaveInput();
			// И чистим старое
			_propWindowHandler.Cleanup();

			// The fresh pair gets the settings defaults and is then overwritten by DeepAssign from
			// the edited pair. The edited _bevelGear is not handed to the builder.
			var bevelGearingCommand = CreateNewGearPair();
			// Копируем параметры из _bevelGear в новый объект, который пойдет в геометрию
			bevelGearingCommand.DeepAssign(_bevelGear);
			// The build runs only when LongBuildGearChecker.Check returns true for the copy.
			if (LongBuildGearChecker.Check(bevelGearingCommand))
				new BevelGearsBuilder(bevelGearingCommand, Document, Plugin).CreateGearing();
		}
	}
}
