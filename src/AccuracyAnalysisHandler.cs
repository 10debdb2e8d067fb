namespace SelroLia.Gears.Plugin
{
	using SelroLia.Dialogs;

	/// <summary>
	/// Обработчик событий, происходящих в группе анализа точноси.
	/// </summary>
	internal class AccuracyAnalysisHandler
	{
		private readonly AnimationGearing _tempPair;
		private readonly ControlsHandler _controlsHandler;
		private readonly BackgroundOperationHandler _backgroundOperationHandler;

		/// <summary>
		/// Конструктор обработчика событий, происходящих в группе анализа точноси.
		/// </summary>
		/// <param name="controls">Коллекция контролов, расположенных на форме.</param>
		/// <param name="tempPair">Редуктор.</param>
		/// <param name="controlsHandler">Обработчик контролов, расположенных на форме.</param>
		/// <param name="backgroundOperationHandler">Обработчик фоновых операций.</param>
		public AccuracyAnalysisHandler(Controls controls, AnimationGearing tempPair, ControlsHandler controlsHandler, BackgroundOperationHandler backgroundOperationHandler)
		{
			_tempPair = tempPair;
			_controlsHandler = controlsHandler;
			_backgroundOperationHandler = backgroundOperationHandler;

			controls.AccuracyAnalysisControl.GostControls.ViewResults.Clicked += OnStartAnalysis;
		}

		private void OnStartAnalysis(object sender, BaseEventArgs e)
		{
			// Form values are pushed into the gear pair first, so the dialog and the recalculation
			// both use what is currently entered.
			_controlsHandler.UpdateGearPairFromControls(_tempPair.GearPair);

			var dialogData = _tempPair.GearPair.Parameters;

			// The data is invalidated before the window receives it. It is recalculated below, in
			// the background operation.
			_tempPair.CalculatedGearData.Invalidate();

			var window = new GostAccuracyAnalysisResults(dialogData, _tempPair.CalculatedGearData);

			_backgroundOperationHandler.Start<object>(() =>
			{
				_tempPair.CalculatedGearData.Recalculate();
				return null;
			}, _ =>
			{
				// The dialog opens only after the background recalculation has finished. Its
				// values are saved and the controls refreshed only when it returns true.
				if (window.ShowDialog())
				{
					window.SaveToDialogData(dialogData);
					_controlsHandler.UpdateControlsFromModel();
				}
			}, true);
		}
	}
}
