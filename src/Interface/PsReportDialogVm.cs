using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace SelroLia.Gears.Plugin.Interface
{
    /// <summary>
    /// Модель представления диалога отчёта по структуре изделия: вид отчёта и листы фрагментов,
    /// на которые помещается таблица параметров. По умолчанию выбран первый лист каждого фрагмента.
    /// </summary>
    internal class PsReportDialogVm : BaseVM
    {
        private PsReportType _psReportType = PsReportType.Brief;

        public PsReportType PsReportType
        {
            get => _psReportType;
            set
            {
                _psReportType = value;
                RaiseChanged(nameof(PsReportType));
                // Both flags are raised so bound radio buttons follow the new report type.
                RaiseChanged(nameof(IsBriefReport));
                RaiseChanged(nameof(IsFullReport));
            }
        }

        public bool IsBriefReport
        {
            get => PsReportType == PsReportType.Brief;
            set
            {
                // Setting false is ignored, so unchecking one radio button does not change the
                // type.
                if (value) PsReportType = PsReportType.Brief;
            }
        }

        public bool IsFullReport
        {
            get => PsReportType == PsReportType.Full;
            set
            {
                if (value) PsReportType = PsReportType.Full;
            }
        }

        public IEnumerable<FragmentPageItemVm> Pages { get; }

        public PsReportDialogVm(List<FragmentPageItem> items)
        {
            // Items with null Pages add no rows, and only the first page of each item starts
            // selected. ToList keeps the same row objects, so their selection survives
            // re-enumeration.
            Pages = items
                .SelectMany(item => (item.Pages ?? Enumerable.Empty<FragmentPageItem.PageInfo>())
                    .Select((page, index) => new FragmentPageItemVm(item, page, index == 0)))
                .ToList();
        }

        /// <summary>
        /// Вызывается после щелчка по флажку строки: выбор листов изменился, доступность OK пересчитывается.
        /// </summary>
        public void ToggleFragmentSelection()
        {
            // Row selection changes do not trigger a command re-query on their own, so OK
            // availability is refreshed here.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
