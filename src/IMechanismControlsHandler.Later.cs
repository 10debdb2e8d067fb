/*
 * Handler contract that reports whether OK may execute and performs cleanup.
 */
using System;

namespace SelroLia.Gears.Plugin
{
	public interface IMechanismControlsHandler
	{
		Boolean CanExecuteOk();

		void Cleanup();
	}
}
