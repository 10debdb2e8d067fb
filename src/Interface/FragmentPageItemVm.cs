/*
 * Wraps one page of a fragment for the report dialog, pairing the fragment item and one of its
 * pages with a selection flag that bindings can watch.
 */
namespace SelroLia.Gears.Plugin.Interface
{
    /// <summary>
    /// Строка диалога отчёта: один лист фрагмента шестерни или колеса.
    /// </summary>
    internal class FragmentPageItemVm : BaseVM
    {
        private bool _isSelected;

        public FragmentPageItem Item { get; }

        public FragmentPageItem.PageInfo SelectedPageInfo { get; }

        public bool IsSelected
        {
            get => _isSelected;
            // Raises the change notice on every set, even when the value is the same.
            set
            {
                _isSelected = value;
                RaiseChanged(nameof(IsSelected));
            }
        }

        public FragmentPageItemVm(FragmentPageItem item, FragmentPageItem.PageInfo pageInfo, bool isSelected)
        {
            Item = item;
            SelectedPageInfo = pageInfo;
            // Writes the field directly, so no change notice fires during construction.
            _isSelected = isSelected;
        }

        public override string ToString()
        {
            return $"{Item.FullPsName} ({Item.Name}): {SelectedPageInfo.FragmentName}";
        }
    }
}
