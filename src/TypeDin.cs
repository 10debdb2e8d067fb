namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Используемый стандарт
    /// </summary>
    internal enum TypeDin
    {
        /// <summary>
        /// Explicit 0 makes DinIso21771 the value of an unset field.
        /// </summary>
        DinIso21771 = 0,
        DinIso21771AndDin21773
    }
}
