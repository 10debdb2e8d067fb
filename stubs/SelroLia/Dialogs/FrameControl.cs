// Stand-in for the SelroLia CAD host API (not the real host): a framed group of controls with a header.

using System.Collections.Generic;

namespace SelroLia.Dialogs
{
    public class FrameControl : BaseControl
    {
        public FrameControl()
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
