namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Идентификаторы команд построения зацепления
    /// </summary>
    internal enum GearCommandIdentifiers
    {
        /// <summary>
        /// Создание зацепления (как пункт меню Commands.ShowProperties)
        /// </summary>
        Create = Commands.ShowProperties
    }
}
