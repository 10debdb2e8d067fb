namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Класс для сохранения промежуточных результатов прогтраммы.
    /// </summary>
    class ExternalInternalDiameters
    {
        /// <summary>
        /// These are stored values only. CorrectDa2 defaults to false and carries no logic here.
        /// </summary>
        public double Df1 { get; set; }
        public double Da1 { get; set; }
        public double Df2 { get; set; }
        public double Da2 { get; set; }
        public bool CorrectDa2 { get; set; }
    }
}
