// Stand-in for the SelroLia CAD host API (not the real host): a tab of a tab control.

namespace SelroLia.Dialogs
{
    public class Tab
    {
        /// <summary>Элемент, который показывает вкладка (его подпись — заголовок вкладки).</summary>
        public BaseControl Control { get; set; }
    }
}
