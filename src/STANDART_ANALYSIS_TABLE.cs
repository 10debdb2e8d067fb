/*
 * Base for the analysis tables. Each table pairs with one grid control and with the dispatcher of
 * the thread that created it. RefreshTable first recalculates, which lets subclasses show their
 * results, and then updates control visibility on the dispatcher thread. Visibility is updated
 * directly when already on that thread and through Invoke otherwise.
 */
using System;
using System.Windows.Threading;

namespace SelroLia.Gears.Plugin
{
	internal abstract class StandardAnalysisTable
	{
		protected StandardAnalysisGridControl es;
		protected readonly Dispatcher dispatcher;
		protected StandardAnalysisTable(StandardAnalysisGridControl grid)
		{
			es = grid;
			// Captures the dispatcher of the constructing thread, so tables must be built on the
			// UI thread that owns the grid.
			dispatcher = Dispatcher.CurrentDispatcher;
		}

		public void RefreshTable(DialogData dialogData, CalculatedGearData calculatedGearData)
		{
			// Recalculate runs first, so visibility rules are applied after the new results are
			// displayed.
			Recalculate(dialogData, calculatedGearData);
			// On the dispatcher thread the update runs directly. Other threads marshal it and wait
			// for it to complete.
			if (System.Threading.Thread.CurrentThread == dispatcher.Thread)
			{
				UpdateControlsVisibility(dialogData);
				return;
			}
			dispatcher.Invoke((Action<DialogData>)(x => UpdateControlsVisibility(x)), dialogData);
		}

		public abstract void Recalculate(DialogData dialogData, CalculatedGearData calculatedGearData);

		public virtual void UpdateControlsVisibility(DialogData dialogData) { }
	}
}
