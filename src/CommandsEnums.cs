namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Values are explicit, so reordering members keeps them; changing a number changes the meaning
    /// of any value stored or compared as a number.
    /// </summary>
    internal enum AutomenuCommands
    {
        RefreshAnimationWindow = 0,
        PreviewGearing = 1
    }

    internal enum Commands
    {
        ShowProperties = 1,
        Refresh = 2,
        ShowSettings = 3,
        CreateSingleRowMechanism = 4,
        CreateThreePinionChainMechanism = 5,
        CreatePinionInternal = 6,
        CreatePsTable = 7,
        CreatePsReport = 8,
        CreatePinionExternal = 9,
        End = 10
    }

    /// <summary>
    /// Пункты контекстного меню объекта расчета зацепления
    /// </summary>
    internal enum ObjectCommands
    {
        /// <summary>
        /// Принудительный пересчет объекта
        /// </summary>
        ForceRefresh = 10,

        /// <summary>
        /// Конвертация объекта в объект SelroLia.Gearing
        /// </summary>
        ConvertToGearing = 11,

        /// <summary>
        /// Не перестраивать передачу при отмене (заморозка геометрии)
        /// </summary>
        FreezeGeometry = 12
    }

    /// <summary>
    /// Numbering starts at 1 here, unlike AutomenuCommands, which starts at 0.
    /// </summary>
    internal enum TFProxyObjectsId
    {
        Gearing = 1,
        SingleRowPlanetaryGear = 2,
        ThreePinionChain = 3
    }
}
