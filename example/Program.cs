// The host's part (what the SelroLia CAD system does with a plug-in), through the host stand-in in stubs/SelroLia:
// it loads T-FLEX Gears through its Factory, lets it initialize and register its tools, creates a document,
// asks for the state of a command and sends it. The licence check of the plug-in refuses the command.
using System;
using System.Linq;
using SelroLia;
using SelroLia.Command;
using SelroLia.Gears.Plugin;

namespace TFGearsExample
{
    internal static class Program
    {
        private static int Main()
        {
            var factory = new Factory();
            var plugin = Application.LoadPlugin(factory);
            if (plugin == null)
            {
                Console.WriteLine("The plug-in did not start.");
                return 1;
            }

            Console.WriteLine($"Loaded {factory.Name} {plugin.ID}");
            Console.WriteLine("Commands: " + string.Join(", ", plugin.RegisteredCommands.Select(c => $"{c.Id} {c.Name}")));
            Console.WriteLine("Object commands: " + string.Join(", ", plugin.RegisteredObjectCommands.Select(c => $"{c.Id} {c.Name}")));
            Console.WriteLine("Automenu commands: " + string.Join(", ", plugin.RegisteredAutomenuCommands.Select(c => $"{c.Id} {c.Name}")));
            Console.WriteLine("Menus: " + string.Join(", ", plugin.SubMenus.Select(m => m.Name)));
            Console.WriteLine("Toolbars: " + string.Join(", ", plugin.Toolbars.Keys));
            Console.WriteLine("Main bar panels: " + string.Join(", ", plugin.MainBarPanels.Select(p => p.Name)));
            Console.WriteLine("Ribbon tab files: " + string.Join(", ", plugin.RibbonBar.TabFiles));

            var document = Application.NewDocument();
            Console.WriteLine("New document; plug-in attached: " + document.AttachedPlugins.Contains(plugin));

            int command = plugin.RegisteredCommands.First().Id;
            var commandUI = new CommandUI(document, command);
            plugin.UpdateCommand(commandUI);
            Console.WriteLine($"Command {command} enabled: {commandUI.IsEnabled}");

            int objectsBefore = document.GetObjects().Count;
            plugin.ExecuteCommand(document, command);
            bool untouched = document.GetObjects().Count == objectsBefore && string.IsNullOrEmpty(document.FilePath);
            Console.WriteLine($"Command {command} sent: " + (untouched ? "nothing done, the licence check refused it" : "it ran"));
            return 0;
        }
    }
}
