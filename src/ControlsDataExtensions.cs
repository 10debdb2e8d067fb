namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Вызов изменения входных данных с указанием источника (так его вызывают элементы управления более новой версии).
    /// </summary>
    internal static class ControlsDataExtensions
    {
        /// <summary>
        /// Сообщить об изменении входных данных; источник изменения не влияет на пересчёт.
        /// </summary>
        public static void TriggerInputChanged(this IControlsData controlsData, object sender)
        {
            // The sender is ignored, so every source triggers the same recalculation.
            controlsData.TriggerInputChanged();
        }
    }
}
