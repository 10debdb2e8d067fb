// Stand-in for the SelroLia CAD host API (not the real host): controls laid out in wrapping rows.

using System.Collections.Generic;

namespace SelroLia.Dialogs
{
    public class WrapPanelControl : BaseControl
    {
        public WrapPanelControl()
        {
            Children = new ControlCollection(this);
        }

        public IList<BaseControl> Children { get; }

        /// <summary>Добавляет дочерний элемент и возвращает его.</summary>
        public T Add<T>(T control) where T : BaseControl
        {
            Children.Add(control);
            return control;
        }
    }
}
