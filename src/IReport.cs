using FastReport;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Описывает функционал формы, отображающей отчет по проетируемому ЗУ
    /// </summary>
    internal interface IReport
    {
        /// <summary>
        /// Предоставляет имя файла (без расширения) шаблона, который нужно использовать для данного отчета.
        /// </summary>
        /// <returns>Имя файла (без расширения) шаблона.</returns>
        string GetTemplateName();

        /// <summary>
        /// Предоставляет данные отчета. Реализация метода должна объявлять и заполнять столы данных, необходимые
        /// для работы отчета на основе имен, задекларированных в шаблоне (должны совпадать).
        /// </summary>
        void FillData(Report report);

        /// <summary>
        /// Предоставляет параметры отчета, необходимые для работы шаблона.
        /// Имена параметров должны совпадать с заявленными в шаблоне.
        /// </summary>
        void FillParameters(Report report);
    }

    /// <summary>
    /// Writes the object's values into a table of type T supplied by the caller.
    /// </summary>
    internal interface IReportable<T>
    {
        void WriteToTable(T table);
    }
}
