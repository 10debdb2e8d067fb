using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SelroLia.Gears.Plugin.Interface
{
    /// <summary>
    /// Модель представления настроек таблицы параметров в структуре изделия.
    /// Работает с копией настроек; изменения переносятся в <see cref="ProductStructureSettings"/> при закрытии окна.
    /// </summary>
    public class ProductStructureSettingsVM : BaseVM
    {
        /// <summary>
        /// Параметр таблицы с признаком включения в отчёт.
        /// </summary>
        public class ChosenParameterVM : BaseVM
        {
            private bool _isIncluded;

            public PsTableParameter Parameter { get; }

            public bool IsIncluded
            {
                get => _isIncluded;
                set
                {
                    _isIncluded = value;
                    RaiseChanged(nameof(IsIncluded));
                }
            }

            public ChosenParameterVM(PsTableParameter parameter, bool isIncluded)
            {
                Parameter = parameter;
                _isIncluded = isIncluded;
            }
        }

        /// <summary>
        /// Настройки после правки (копия исходных).
        /// </summary>
        public ProductStructureSettings ProductStructureSettings { get; }

        /// <summary>
        /// Стандартные контрольные параметры, которые можно включить в отчёт.
        /// </summary>
        public IList<ChosenParameterVM> ChosenParameters { get; }

        /// <summary>
        /// Контрольные параметры пользователя (IncludeInReport - включение в отчёт).
        /// </summary>
        public ObservableCollection<PsTableDefaultParameter> UserControlParameters { get; }

        /// <summary>
        /// Дополнительные (справочные) параметры.
        /// </summary>
        public ObservableCollection<PsTableDefaultParameter> AdditionalParameters { get; }

        public string ReportTableName
        {
            get => ProductStructureSettings.ReportTableName;
            set
            {
                // Null is stored as an empty string, so the settings never hold a null table name.
                ProductStructureSettings.ReportTableName = value ?? "";
                RaiseChanged(nameof(ReportTableName));
            }
        }

        public ProductStructureSettingsVM(ProductStructureSettings productStructure, IEnumerable<PsTableParameter> chosenParams)
        {
            // Edits go to the clone made here, not to the object passed in.
            ProductStructureSettings = productStructure.Clone();
            var includedIds = ProductStructureSettings.IncludedInReportIds;

            // Order follows chosenParams. A parameter is ticked when its Id is in the saved list.
            ChosenParameters = chosenParams.Select(p => new ChosenParameterVM(p, includedIds.Contains(p.Id))).ToList();
            UserControlParameters = new ObservableCollection<PsTableDefaultParameter>(ProductStructureSettings.UserControlParameters);
            AdditionalParameters = new ObservableCollection<PsTableDefaultParameter>(ProductStructureSettings.AdditionalParameters);
            foreach (var parameter in UserControlParameters.Concat(AdditionalParameters))
            {
                // IncludeInReport is recomputed from the saved id list, overriding whatever the
                // rows held.
                parameter.IncludeInReport = includedIds.Contains(parameter.Id);
            }
        }

        /// <summary>
        /// Переносит правки в <see cref="ProductStructureSettings"/>: новым строкам назначаются идентификаторы,
        /// пустые строки отбрасываются, список включённых в отчёт параметров собирается заново.
        /// </summary>
        public void OnClosing()
        {
            // Normalizing first gives new rows their ids before the id list is rebuilt. Rows
            // dropped for an empty name contribute no id.
            ProductStructureSettings.UserControlParameters = Normalize(UserControlParameters);
            ProductStructureSettings.AdditionalParameters = Normalize(AdditionalParameters);
            ProductStructureSettings.IncludedInReportIds = ChosenParameters.Where(p => p.IsIncluded).Select(p => p.Parameter.Id)
                .Concat(ProductStructureSettings.UserControlParameters.Concat(ProductStructureSettings.AdditionalParameters)
                    .Where(p => p.IncludeInReport).Select(p => p.Id))
                .Distinct()
                .ToList();
        }

        private static List<PsTableDefaultParameter> Normalize(IEnumerable<PsTableDefaultParameter> parameters)
        {
            // Null rows and rows with a blank name are discarded.
            var result = parameters.Where(p => p != null && !string.IsNullOrWhiteSpace(p.Name)).ToList();
            // Only null or empty ids are replaced. A whitespace-only id is kept as is.
            foreach (var parameter in result.Where(p => string.IsNullOrEmpty(p.Id)))
            {
                parameter.SetupRandomId();
            }

            return result;
        }
    }
}
