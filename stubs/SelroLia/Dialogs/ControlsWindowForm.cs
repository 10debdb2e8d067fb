// Stand-in for the SelroLia CAD host API (not the real host): a form of controls in the properties window or a modal dialog.

using System.Collections.Generic;

namespace SelroLia.Dialogs
{
    public class ControlsWindowForm : PropertiesWindowFormBase
    {
        public ControlsWindowForm()
        {
        }

        /// <param name="floatingWindowId">Идентификатор, под которым система хранит плавающее окно формы.</param>
        public ControlsWindowForm(string floatingWindowId)
        {
        }

        public string Caption { get; set; }

        public IList<BaseControl> Controls { get; } = new List<BaseControl>();

        public double MinWidth { get; set; }

        public bool SupportsFloatingWindow { get; set; }
    }
}
