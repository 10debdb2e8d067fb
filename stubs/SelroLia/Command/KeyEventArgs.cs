// Stand-in for the SelroLia CAD host API (not the real host): a key sent to a running command.

using System;
using SelroLia.Model;

namespace SelroLia.Command
{
    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    public class KeyEventArgs : EventArgs
    {
        public KeyEventArgs(KeyCode code, ModelObject selectedObject = null)
        {
            Code = code;
            SelectedObject = selectedObject;
        }

        public KeyCode Code { get; }

        /// <summary>Объект под курсором в момент нажатия клавиши.</summary>
        public ModelObject SelectedObject { get; }

        public bool Handled { get; set; }
    }
}
