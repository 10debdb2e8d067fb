/*
 * Base class for the plugin's interactive commands. The constructor subscribes handlers to the
 * command's Initialize, KeyPressed and Exit events. On initialization it runs a pre-initialize
 * hook, notifies the plugin, builds the subclass's properties window, sets its caption and header
 * buttons, builds the automenu and updates the selection. Keys, header buttons and object picks
 * are routed to the OnOk, OnCancel, OnObjectSelected and OnParametersButtonPressed hooks. After
 * most of these actions ReinitAutomenuAndButtons re-reads CanExecuteOk, so the Ok button and the
 * Ok menu entry follow the subclass's current state.
 */
using System.Collections.Generic;
using System.Linq;

using SelroLia.Command;
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Subclasses must supply CreatePropertiesWindow and OnOk, and may override the other virtual
    /// hooks.
    /// </summary>
    internal abstract class BaseCommand : PluginCommand
    {
        protected Document Document { get; }

        /// <summary>
        /// Uses an as-cast, so this is null when Owner is not a TFGearsPlugin, and the Plugin calls
        /// made during initialize and exit would then throw.
        /// </summary>
        protected TFGearsPlugin Plugin => Owner as TFGearsPlugin;

        public BaseCommand(TFGearsPlugin plugin, Document document) 
            : base(plugin)
        {
            Document = document;
            // The three subscriptions are made once per instance. The handlers are virtual, so
            // subclasses override them without subscribing again.
            Initialize += OnCommandInitialize;
            KeyPressed += OnCommandKeyPressed;
            Exit += OnCommandExit;
        }

        protected virtual void OnCommandKeyPressed(object sender, KeyEventArgs e)
        {
            switch (e.Code)
            {
                case KeyCode.RETURN:
                case KeyCode.NON_ALPHANUMERIC + 0x0010:
                    // The cast assumes selection keys arrive as CursorEventArgs; any other
                    // KeyEventArgs type throws InvalidCastException here.
                    var selectedObject = ((CursorEventArgs)e).SelectedObject;
                    OnObjectSelected(selectedObject);
                    ReinitAutomenuAndButtons();
                    e.Handled = true;
                    break;

                case KeyCode.P:
                    OnParametersButtonPressed();
                    ReinitAutomenuAndButtons();
                    e.Handled = true;
                    break;

                case KeyCode.ESCAPE:
                case KeyCode.NON_ALPHANUMERIC + 0x0011:
                    OnCancel();
                    ReinitAutomenuAndButtons();
                    e.Handled = true;
                    break;

                // Unlike the other cases this one does not rebuild the automenu. Codes not listed
                // leave Handled unchanged.
                case KeyCode.F3:
                    OnOk();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Runs first in initialization, before the plugin is notified or the window exists.
        /// </summary>
        protected virtual void OnCommandPreInitialize(object sender, InitializeEventArgs e) { }

        protected virtual void OnCommandInitialize(object sender, InitializeEventArgs e)
        {
            OnCommandPreInitialize(sender, e);
            // ID is cast to the Commands enum, so each subclass's ID must be a valid value there.
            Plugin.OnCommandEnter((Commands)ID);
            var propertiesWindow = CreatePropertiesWindow();
            propertiesWindow.Caption = Plugin.GetCommandPrompt((Commands)ID);
            SetupPropertiewWindow(propertiesWindow);
            // SetupPropertiewWindow must run first. It assigns PropertiesWindow, so
            // UpdateHeaderButtons finds a window and replaces the Ok state set during setup with
            // the CanExecuteOk result.
            ReinitAutomenuAndButtons();
            UpdateSelection();
        }

        internal void ReinitAutomenuAndButtons()
        {
            UpdateHeaderButtons();
            CreateAutoMenu();
        }

        private void UpdateHeaderButtons()
        {
            // Before initialization PropertiesWindow is not yet assigned, so the null-conditional
            // makes this a no-op.
            PropertiesWindow?.EnableHeaderButton(PropertiesWindowHeaderButton.Ok, CanExecuteOk());
        }

        private void SetupPropertiewWindow(PropertiesWindow propertiesWindow)
        {
            propertiesWindow.PropertiesHeaderType = PropertiesWindow.HeaderType.OkCancel | PropertiesWindow.HeaderType.Page;
            // This unconditional enable is overwritten straight away by UpdateHeaderButtons in the
            // initialize sequence.
            propertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Ok, true);
            propertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Previous, false);
            propertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Next, false);
            propertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Default, false);
            propertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Cancel, true);
            propertiesWindow.HeaderButtonPressed += OnHeaderButtonPressed;
            PropertiesWindow = propertiesWindow;
        }

        /// <summary>
        /// Buttons other than Ok and Cancel are ignored. Unlike the key path, no automenu rebuild
        /// follows here.
        /// </summary>
        private void OnHeaderButtonPressed(object sender, PropetiesWindowHeaderButtonPressedEventArgs e)
        {
            switch (e.Button)
            {
                case PropertiesWindowHeaderButton.Ok:
                    OnOk();
                    break;

                case PropertiesWindowHeaderButton.Cancel:
                    OnCancel();
                    break;
            }
        }
        protected abstract PropertiesWindow CreatePropertiesWindow();

        /// <summary>
        /// A null object is skipped rather than passed to the selection.
        /// </summary>
        protected void SafeSelectObject(ModelObject obj)
        {
            if (obj != null)
                Document.Selection.Select(obj);
        }

        protected virtual void OnCommandExit(object sender, ExitEventArgs e)
        {
            Plugin.OnCommandExit();
        }

        protected virtual void OnParametersButtonPressed() { }

        /// <summary>
        /// The Ok entry uses F3, the same key handled in OnCommandKeyPressed, and it is disabled
        /// when CanExecuteOk is false. The whole menu is rebuilt on every call.
        /// </summary>
        protected virtual void CreateAutoMenu()
        {
            var okButtonStyle = CanExecuteOk() ? Button.Style.Normal : Button.Style.Disabled;
            var buttons = new List<Button>
            {
                new DefaultButton(DefaultButton.Kind.Ok, KeyCode.F3, okButtonStyle),
                new SeparatorButton(),
                new DefaultButton(DefaultButton.Kind.Cancel)
            };

            Automenu = new Automenu(buttons.ToArray());
        }

        protected abstract void OnOk();
        protected virtual bool CanExecuteOk() => true;

        /// <summary>
        /// The default cancel ends the command. Overrides can cancel a sub-step instead.
        /// </summary>
        protected virtual void OnCancel()
        {
            Terminate();
        }

        /// <summary>
        /// On the key path ReinitAutomenuAndButtons runs again after this returns, so the menu is
        /// rebuilt twice per pick.
        /// </summary>
        protected virtual void OnObjectSelected(ModelObject selectedObject)
        {
            ReinitAutomenuAndButtons();
            UpdateSelection();
        }

        protected virtual void UpdateSelection() { }
    }
}
