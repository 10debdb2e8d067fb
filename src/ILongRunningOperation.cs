/*
 * Single query reporting whether an operation counts as long-running.
 */
namespace SelroLia.Gears.Plugin
{
	interface ILongRunningOperation
	{
		bool IsLongRunning();
	}
}
