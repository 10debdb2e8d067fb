/*
 * Shows blocking Windows Forms message boxes for errors, warnings and information, or asks a
 * yes/no question. Each box gets its caption and icon from the plugin's resources.
 */
using System.Windows.Forms;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class AlertUtils
    {
        /// <summary>
        /// The constructor is private, so the class is used only through its static methods.
        /// </summary>
        private AlertUtils() { }

        public static void ShowError(string text)
        {
            MessageBox.Show(text, Resources.IDS_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWarning(string text)
        {
            MessageBox.Show(text, Resources.IDS_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowInfo(string text)
        {
            MessageBox.Show(text, Resources.IDS_Info, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns true only when the user clicks Yes. Any other result counts as No. It uses the
        /// warning caption and icon.
        /// </summary>
        public static bool ShowQuestion(string text)
        {
            return MessageBox.Show(text, Resources.IDS_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }
    }
}
