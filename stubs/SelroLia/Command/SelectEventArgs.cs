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

        /// <summary>Группа объектов, которые предлагает курсор.</summary>
        public ObjectType GroupType { get; }

        public ModelObject Object { get; }

        /// <summary>Ответ команды: true разрешает выбрать объект.</summary>
        public bool Result { get; set; }
    }
}
