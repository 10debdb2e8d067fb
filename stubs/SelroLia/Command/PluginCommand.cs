// Stand-in for the SelroLia CAD host API (not the real host): a command of a plug-in run by the host.

using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Command
{
    /// <summary>
    /// A plug-in command. <see cref="Run"/> starts it (raises <see cref="Initialize"/>), <see cref="Terminate"/> ends it
    /// (raises <see cref="Exit"/>). While it runs the host sends it keys and asks it about selections; the Perform*
    /// methods are those acts of the host.
    /// </summary>
    public class PluginCommand : FilterOwner
    {
        public PluginCommand(Plugin owner)
        {
            Owner = owner;
        }

        public Plugin Owner { get; }

        public virtual int ID => 0;

        /// <summary>The view the command was run in.</summary>
        public View View { get; private set; }

        public bool IsRunning { get; private set; }

        /// <summary>The automenu the command shows.</summary>
        public Automenu Automenu { get; set; }

        /// <summary>The properties window the command shows.</summary>
        public PropertiesWindow PropertiesWindow { get; set; }

        public event InitializeEventHandler Initialize;

        public event ExitEventHandler Exit;

        public event KeyEventHandler KeyPressed;

        public event SelectEventHandler Select;

        public void Run(View view)
        {
            View = view;
            IsRunning = true;
            Initialize?.Invoke(this, new InitializeEventArgs());
        }

        public void Terminate()
        {
            if (!IsRunning)
                return;
            IsRunning = false;
            Exit?.Invoke(this, new ExitEventArgs());
        }

        /// <summary>
        /// The host's act: a key pressed (or an automenu button with that key) while the cursor is on <paramref name="selectedObject"/>.
        /// </summary>
        /// <returns>Whether the command handled the key.</returns>
        public bool PerformKeyPress(KeyCode code, ModelObject selectedObject = null)
        {
            if (!IsRunning)
                return false;
            var args = new CursorEventArgs(code, selectedObject);
            KeyPressed?.Invoke(this, args);
            return args.Handled;
        }

        /// <summary>
        /// The host's act: asks the command whether an object under the cursor may be (pre)selected.
        /// </summary>
        /// <returns>The command's answer.</returns>
        public bool PerformSelect(SelectEventArgs.SelectMode mode, ObjectType groupType, ModelObject obj)
        {
            if (!IsRunning)
                return false;
            var args = new SelectEventArgs(mode, groupType, obj);
            Select?.Invoke(this, args);
            return args.Result;
        }
    }
}
