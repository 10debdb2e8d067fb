using System;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Вязкость смазки по классу ISO VG для коэффициентов ZL, Zv и ZW (ISO 6336-2, DIN 3990-2).
    /// </summary>
    internal class IsoLubricantViscosityParameters
    {
        /// <summary>
        /// Номинальная кинематическая вязкость при 40 °C, мм²/с.
        /// </summary>
        public double Viscosity40 { get; private set; }

        /// <summary>
        /// Множитель вязкости в формуле ZL = CZL + 4·(1 - CZL)·f: f = 1 / (1.2 + 134 / ν40)².
        /// </summary>
        public double Viscosityf { get; private set; }

        /// <summary>
        /// Fills both properties from the viscosity class and returns this same instance so the
        /// call can be chained.
        /// </summary>
        public IsoLubricantViscosityParameters Calculate(IsoDinSwitch isoDinSwitch, ISOLubricantViscosityClass viscosityClass,
            StandardValuesLoader standardValuesLoader)
        {
            Viscosity40 = GetViscosity40(viscosityClass);
            // Example for VG68: 134 / 68 = 1.971, then 1.2 + 1.971 = 3.171, squared 10.053, so f ≈
            // 0.0995. GetViscosity40 never returns zero, so the division is always defined.
            Viscosityf = 1 / Math.Pow(1.2 + 134 / Viscosity40, 2);

            return this;
        }

        /// <summary>
        /// Any class not matched below, VG320 included, yields 320.
        /// </summary>
        private static double GetViscosity40(ISOLubricantViscosityClass viscosityClass)
        {
            switch (viscosityClass)
            {
                case ISOLubricantViscosityClass.VG32:
                    return 32;
                case ISOLubricantViscosityClass.VG46:
                    return 46;
                case ISOLubricantViscosityClass.VG68:
                    return 68;
                case ISOLubricantViscosityClass.VG100:
                    return 100;
                case ISOLubricantViscosityClass.VG150:
                    return 150;
                case ISOLubricantViscosityClass.VG220:
                    return 220;
                default:
                    return 320;
            }
        }
    }
}
