namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Линия предела выносливости по ISO 6336-5 (таблица 1) для материала и качества: σlim = A·x + B,
    /// где x - твердость в единицах линии в диапазоне [HardnessMin; HardnessMax].
    /// </summary>
    internal class IsoSigmaLimTableParameters
    {
        /// <summary>
        /// Число групп материалов в таблице (строк на один вид напряжений).
        /// </summary>
        private const int MaterialGroupCount = 8;

        public double A { get; private set; }

        public double B { get; private set; }

        public double HardnessMin { get; private set; }

        public double HardnessMax { get; private set; }

        /// <summary>
        /// Номинальная твердость материала (середина диапазона линии).
        /// </summary>
        public double NominalHardness { get; private set; }

        /// <summary>
        /// Единицы твердости линии.
        /// </summary>
        public TypeHardnessUnit TypeHardnessUnit { get; private set; }

        /// <summary>
        /// Выбирает линию таблицы. Строки таблицы: группы материалов St, St (cast), GTS (perl.), GGG, GG, V (углеродистые),
        /// V (легированные), Eh - сначала для контактных напряжений, затем (если есть) для изгибных;
        /// столбцы: A и B для качеств ML, MQ, ME, затем наименьшая и наибольшая твердость.
        /// Для материала или вида напряжений без линии в таблице A = B = 0.
        /// </summary>
        public IsoSigmaLimTableParameters CalculateParam(IsoMaterialsAbbreviation material, IsoStrengthTypeQuality quality,
            IsoStrengthTypeStress stress, StandardValuesLoader standardValuesLoader)
        {
            int group = GetMaterialGroup(material);
            // Groups 5 to 7 (VCarbonSteels, VAlloySteels, Eh) use HV. Groups 0 to 4 use HB, and so
            // does the unmapped group -1.
            TypeHardnessUnit = group >= 5 ? TypeHardnessUnit.HV : TypeHardnessUnit.HB;

            double[,] table = standardValuesLoader.Iso6336_5Table1;
            // Bending rows follow all eight contact rows. For example, bending for GG (group 4)
            // reads row 4 + 8 = 12.
            int row = group + (stress == IsoStrengthTypeStress.Bending ? MaterialGroupCount : 0);
            // This exit covers an unmapped material, a missing table, or a table that has only
            // contact rows. A, B, the bounds and NominalHardness are left unchanged: zero on a new
            // instance, or the previous line if the instance is reused.
            if (group < 0 || table == null || row >= table.GetLength(0))
            {
                return this;
            }

            // This relies on the declared order ML = 0, MQ = 1, ME = 2. MQ reads A from column 2
            // and B from column 3, and columns 6 and 7 hold the hardness bounds.
            int column = 2 * (int)quality;
            A = table[row, column];
            B = table[row, column + 1];
            HardnessMin = table[row, 6];
            HardnessMax = table[row, 7];
            // For example, bounds 200 and 360 give a nominal hardness of 280.
            NominalHardness = (HardnessMin + HardnessMax) / 2;

            return this;
        }

        /// <summary>
        /// VCastCarbonSteels, VCastAlloySteels, NVNitr, NVNitrocar, NTNitr and IF return -1, so
        /// they get no line.
        /// </summary>
        private static int GetMaterialGroup(IsoMaterialsAbbreviation material)
        {
            switch (material)
            {
                case IsoMaterialsAbbreviation.St:
                    return 0;
                case IsoMaterialsAbbreviation.StCast:
                    return 1;
                case IsoMaterialsAbbreviation.GTSperl:
                    return 2;
                case IsoMaterialsAbbreviation.GGGperl:
                case IsoMaterialsAbbreviation.GGGbai:
                case IsoMaterialsAbbreviation.GGGferr:
                    return 3;
                case IsoMaterialsAbbreviation.GG:
                    return 4;
                case IsoMaterialsAbbreviation.VCarbonSteels:
                    return 5;
                case IsoMaterialsAbbreviation.VAlloySteels:
                    return 6;
                case IsoMaterialsAbbreviation.Eh:
                    return 7;
                default:
                    return -1;
            }
        }
    }
}
