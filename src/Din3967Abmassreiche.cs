namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Ряд отклонений толщины зуба по DIN 3967 (Abmaßreihe), в порядке столбцов таблицы 1.
    /// </summary>
    internal enum Din3967Abmassreiche
    {
        /// <summary>
        /// Members are numbered 0 to 10 in column order; inserting or reordering shifts every
        /// value.
        /// </summary>
        a,
        ab,
        b,
        bc,
        c,
        cd,
        d,
        e,
        f,
        g,
        h
    }
}
