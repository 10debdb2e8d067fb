/*
 * Fills the help file path and topic of a help-window request from the plugin's current command,
 * through one shared HelpManager instance. A command chapter uses topic 100 × the command value
 * and the main page uses topic 1. Nothing is set when the help file does not exist.
 * InHelpChapterDisposable marks a command as entered for the lifetime of a using block.
 */
using System;
using System.IO;
using SelroLia.Gears.Plugin;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Управляет тем, какая страница справки будет открываться для текущей команды.
    /// </summary>
    class HelpManager
    {
        private string _helpFilePath = Utils.GetApplicationDirectoryPath(Constants.HelpFileName);
        private static HelpManager _instance = new HelpManager();

        private int _defaultChapterId = 1;

        public static HelpManager Instance => _instance;

        private HelpManager()
        {
        }

        internal void OpenHelp(TFGearsPlugin plugin, HelpWindowOpeningEventArgs args)
        {
            if (!File.Exists(_helpFilePath))
            {
                return;
            }

            var currentCommandId = plugin.CurrentCommand;
            switch (currentCommandId)
            {
                case Commands.ShowHelp:
                    ShowMainPage(args);
                    break;
                case Commands.End:
                    // Если TF повторно вызывает OpenHelp сразу после команды и для той же команды.
                    // Например, в диалоге нажали F1 и TF одновременно вызывает и TFPS.
                    if (plugin.ID == args.SelectedCommandAppId && args.SelectedCommandId > 0)
                    {
                        // Ids that are not Commands members fall back to the main page. A request
                        // from another plugin, or one with no selected command, leaves args
                        // untouched.
                        if (Enum.IsDefined(typeof(Commands), args.SelectedCommandId))
                        {
                            ShowCommandChapter(args, (Commands) args.SelectedCommandId);
                        }
                        else
                        {
                            ShowMainPage(args);
                        }
                    }
                    break;
                default:
                    ShowCommandChapter(args, currentCommandId);
                    break;
            }
        }

        public void ShowHelp()
        {
            Application.ShowHelp();
        }

        private void ShowMainPage(HelpWindowOpeningEventArgs args)
        {
            args.HelpFilePath = _helpFilePath;
            args.HelpTopic = new IntPtr(_defaultChapterId);
        }

        private void ShowCommandChapter(HelpWindowOpeningEventArgs args, Commands command)
        {
            args.HelpFilePath = _helpFilePath;
            // Example: a command whose value is 3 opens topic 300.
            args.HelpTopic = new IntPtr(100 * (int)command);
        }

    }

    class InHelpChapterDisposable : IDisposable
    {
        private readonly TFGearsPlugin _plugin;

        public InHelpChapterDisposable(TFGearsPlugin plugin, Commands id)
        {
            _plugin = plugin;
            // Entering on construction and exiting in Dispose keeps CurrentCommand set for exactly
            // the using block, and OpenHelp reads that value.
            plugin.OnCommandEnter(id);
        }

        public void Dispose()
        {
            _plugin.OnCommandExit();
        }
    }
}
