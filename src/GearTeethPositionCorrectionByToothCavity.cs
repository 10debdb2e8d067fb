namespace SelroLia.Gears.Plugin
{
    using System;

    class GearTeethPositionCorrectionByToothCavity
    {
        /// <summary>
        /// Вычисление угла поворота по впадине зуба второй шестерни.
        /// </summary>
        /// <param name="gearingType">Тип передачи: внешнаяя или внутренняя.</param>
        /// <param name="gearWorkDiameter">Рабочий диаметр колеса.</param>
        /// <param name="backlashJbn">Боковой зазор jbn.</param>
        /// <param name="backlashJwt">Боковой зазор jwt.</param>
        public static double CalculateHalfAnglePhi2(Type gearingType, double gearWorkDiameter, double backlashJbn, double backlashJwt)
        {
            double halfAnglePhi2;
            // The result is zero when jbn or the working diameter is not positive. Otherwise it is
            // the atan of half of jwt over the working radius: jwt = 0.2 and d = 100 give
            // atan(0.002) ≈ 0.002 rad. Internal gearing flips the sign.
            if (backlashJbn > 0 && gearWorkDiameter > 0)
            {
                halfAnglePhi2 = Math.Atan(0.5 * backlashJwt / (0.5 * gearWorkDiameter));
                if (gearingType == Type.Internal)
                {
                    halfAnglePhi2 *= -1;
                }
            }
            else
            {
                halfAnglePhi2 = 0;
            }

            return halfAnglePhi2;
        }
    }
}
