/*
 * Holds a command's name with its run and can-run delegates.
 */
namespace SelroLia.Gears.Plugin
{
	internal class CommandInfo
	{
		public string Name { get; set; }
		public TFGearsPlugin.RunCommand Command { get; set; }
		public TFGearsPlugin.CanRunCommand CanRunCommand { get; set; }
	}
}
