/*
 * Loads the plug-in through Factory the way the host does and checks what it registers: commands,
 * object and automenu commands, icons, menus, toolbar, panel and ribbon tab. It then checks that a
 * new document gets the plug-in attached. With no confirmed licence, a command stays disabled and
 * running it builds nothing and asks for no save.
 */
using System.Linq;
using SelroLia;
using SelroLia.Command;
using Xunit;

namespace SelroLia.Gears.Plugin.Tests
{
    /// <summary>
    /// Запуск приложения через Factory, как его загружает САПР.
    /// </summary>
    public class PluginStartTests
    {
        [Fact]
        public void StartRegistersToolsAttachesDocumentsAndLicenceRefusesCommands()
        {
            var plugin = Application.LoadPlugin(new Factory());

            Assert.IsType<TFGearsPlugin>(plugin);
            // The order of the main commands is not asserted, so the ids are sorted first; the
            // object and automenu ids are compared in order.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, plugin.RegisteredCommands.Select(c => c.Id).OrderBy(id => id));
            Assert.Equal(new[] { 10, 11 }, plugin.RegisteredObjectCommands.Select(c => c.Id));
            Assert.Equal(new[] { 0, 1 }, plugin.RegisteredAutomenuCommands.Select(c => c.Id));
            Assert.True(plugin.ObjectTypeIcons.ContainsKey(0));
            Assert.Single(plugin.SubMenus);
            Assert.Equal(9, plugin.Toolbars.Single().Value.Length);
            Assert.Equal(plugin.ID, plugin.MainBarPanels.Single().AppId);
            Assert.EndsWith("gears-state.xml", plugin.RibbonBar.TabFiles.Single());

            var document = Application.NewDocument();
            Assert.Contains(plugin, document.AttachedPlugins);

            var commandUI = new CommandUI(document, (int)Commands.ShowProperties);
            plugin.UpdateCommand(commandUI);
            Assert.False(commandUI.IsEnabled);

            // Лицензия не подтверждена: команда ничего не делает (не просит сохранить документ, ничего не строит).
            plugin.ExecuteCommand(document, (int)Commands.ShowProperties);
            plugin.ExecuteCommand(document, (int)Commands.Refresh);
            // No external operation was added to the document.
            Assert.DoesNotContain(document.GetObjects(), o => o is SelroLia.Model.Model3D.ExternalOperation);
            // The file path stays empty, so no save was requested.
            Assert.True(string.IsNullOrEmpty(document.FilePath));
        }
    }
}
