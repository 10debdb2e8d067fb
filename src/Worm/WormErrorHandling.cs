namespace SelroLia.Gears.Plugin.Worm
{
    internal class WormErrorHandling
    {
        /// <summary> Возвращает true, если код является неустранимой ошибкой и процесс рассчета необходимо прервать. </summary>
        /// <returns> True - код, если является неустранимой ошибкой и в таком случае мы блокируем дальнейший расчет. </returns>
        public static bool IsLockCalculationCode(WormErrorCode errorCode)
        {
            switch (errorCode)
            {
                case WormErrorCode.Ok: return false;
                case WormErrorCode.General: return true;
                case WormErrorCode.LoftError: return true;
                case WormErrorCode.ChamferAndRg2AndDe2: return true;
                case WormErrorCode.SectionNumber: return true;
                // Only this error lets calculation continue; every other non-Ok code blocks it.
                case WormErrorCode.CalculationChamfer: return false;
                case WormErrorCode.SectionLine: return true;
                // Any unlisted code throws rather than defaulting, so each new WormErrorCode
                // member needs its own case here.
                default: throw new System.ArgumentOutOfRangeException(nameof(errorCode), errorCode, null);
            }
        }
    }
}
