/*
 * Picks a roll diameter from loader.RollerDiametersGost2475 as the entry nearest to 1.7 times the
 * module, comparing only the first entry above that target with the entry before it.
 */
using System;

namespace SelroLia.Gears.Plugin
{
    class DefineRollDiameter
    {
        /// <summary>
        /// Метод, который определяет диаметр ролика, параметры в скобках уже объявлены в файле StandardValuesLoader
        /// </summary>
        public static double Define(StandardValuesLoader loader, EstimatedParameters estimatedParameters)
        {
            double d1chislo = 0;
            double d2chislo = 0;
            double dRole = 0;
            // Because only neighbours are compared, the nearest value results only when the list
            // is ascending; if no entry exceeds the target the last entry is returned, and an
            // empty list returns 0.
            for (int i = 0; i < loader.RollerDiametersGost2475.Count; i++)
            {
                if (loader.RollerDiametersGost2475[i] > 1.7 * estimatedParameters.Module)
                {
                    if (i == 0)
                    {
                        d1chislo = 0;
                        d2chislo = loader.RollerDiametersGost2475[i];
                        break;
                    }
                    else
                    {
                        d1chislo = loader.RollerDiametersGost2475[i - 1];
                        d2chislo = loader.RollerDiametersGost2475[i];
                        break;
                    }
                }
                else
                {
                    d1chislo = 0;
                    d2chislo = loader.RollerDiametersGost2475[i];
                }
            }
            if (d1chislo == 0)
            {
                dRole = d2chislo;
            }
            else
            {
                // Ties go to the larger entry; e.g. module 2 gives target 3.4, and for a list
                // holding 3.0 then 3.5 the gaps 0.4 and 0.1 select 3.5.
                if (Math.Abs(1.7 * estimatedParameters.Module - d2chislo) <= Math.Abs(1.7 * estimatedParameters.Module - d1chislo))
                {
                    dRole = d2chislo;
                }
                else
                {
                    dRole = d1chislo;
                }
            }
            return dRole;
        }
    }
}
