// Stand-in for the SelroLia CAD host API (not the real host): the host asks a command whether an object may be selected.

using System;
using SelroLia.Model;

namespace SelroLia.Command
{
    public delegate void SelectEventHandler(object sender, SelectEventArgs e);

    public class SelectEventArgs : EventArgs
    {
        public enum SelectMode
        {
            Browse,
            Preselect,
            Pick,
            Select,
        }

        public SelectEventArgs(SelectMode mode, ObjectType groupType, ModelObject obj)
        {
            Mode = mode;
            GroupType = groupType;
            Object = obj;
        }

        public SelectMode Mode { get; }

        /// <summary>Group of the objects the cursor offers.</summary>
        public ObjectType GroupType { get; }

        public ModelObject Object { get; }

        /// <summary>The command's answer: true lets the object be selected.</summary>
        public bool Result { get; set; }
    }
}
