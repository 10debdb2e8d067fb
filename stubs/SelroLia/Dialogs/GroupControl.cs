// Stand-in for the SelroLia CAD host API (not the real host): a group of controls laid out in a row or a column.

using System.Collections.Generic;

namespace SelroLia.Dialogs
{
    public class GroupControl : BaseControl
    {
        public GroupControl()
        {
            Children = new ControlCollection(this);
        }

        public IList<BaseControl> Children { get; }

        public GroupControlOrientation Orientation { get; set; }

        /// <summary>Добавляет дочерний элемент и возвращает его.</summary>
        public T Add<T>(T control) where T : BaseControl
        {
            Children.Add(control);
            return control;
        }
    }
}
