using System;

namespace SelroLia.Gears.Plugin
{
	internal class YNormalChordDinIso
	{
		/// <summary>
		/// Высотная нормаль длины общей нормали по хорде поворота инструмента scyA
		/// </summary>
		public static double CalculateNarmalChordScy( EstimatedParameters estimatedParameters, double normalToothThicknessSyn, double measuredDiameterDy, double pitchDiameter )
		{
			// The lead angle is adjusted to diameter dy before use. All four methods repeat this
			// call, so their results match only when they get the same inputs.
			var adjustedBetaDinIso = AdjustedBetaDinIso.Calculate( estimatedParameters.RadToothLeaningAngle, pitchDiameter, measuredDiameterDy );
			// The axial part s·sin β and the transverse chord dy·sin(s·cos β/dy) are combined by
			// Pythagoras. A zero measuredDiameterDy makes the division give infinity or NaN.
			var scaValue = Math.Sqrt( Math.Pow( normalToothThicknessSyn * Math.Sin( adjustedBetaDinIso ), 2 ) + Math.Pow( ( measuredDiameterDy * Math.Sin( normalToothThicknessSyn * Math.Cos( adjustedBetaDinIso ) / measuredDiameterDy ) ), 2 ) );
			return scaValue;
		}

		/// <summary>
		/// Высота головки hca высотной составляющей длины общей нормали
		/// </summary>
		/// <returns>hca</returns>
		public static double CalculateHeightHcy( EstimatedParameters estimatedParameters, double normalToothThicknessSyn, double measuredDiameterDy, double pitchDiameter, double diameterDa )
		{
			var adjustedBetaDinIso = AdjustedBetaDinIso.Calculate( estimatedParameters.RadToothLeaningAngle, pitchDiameter, measuredDiameterDy );
			// Math.Abs keeps the height positive even when the chord point lies outside the tip
			// radius da/2.
			return Math.Abs( diameterDa / 2 - measuredDiameterDy * Math.Cos( normalToothThicknessSyn * Math.Cos( adjustedBetaDinIso ) / measuredDiameterDy ) / 2 );
		}

		/// <summary>
		/// Высота головки hcca высотной составляющей длины общей нормали
		/// </summary>
		/// <returns>hcca</returns>
		public static double CalculateHeightHccy( EstimatedParameters estimatedParameters, double normalToothThicknessSyn, double measuredDiameterDy, double pitchDiameter, double diameterDa, double parameterFrc )
		{
			var adjustedBetaDinIso = AdjustedBetaDinIso.Calculate( estimatedParameters.RadToothLeaningAngle, pitchDiameter, measuredDiameterDy );
			// This is the same height as CalculateHeightHcy but taken on diameters, with
			// parameterFrc added before halving. For example, da 100, projected diameter 96 and
			// Frc 0.02 give (4 + 0.02) / 2 = 2.01.
			return ( Math.Abs( diameterDa - measuredDiameterDy * Math.Cos( normalToothThicknessSyn * Math.Cos( adjustedBetaDinIso ) / measuredDiameterDy ) ) + parameterFrc ) / 2;
		}

		/// <summary>
		/// Δh⋅cos(½⋅z⋅βy) – изменение локальной высоты h под влиянием локального угла наклона зуба βy при наличии погрешностей зацепления
		/// </summary>
		/// <returns>Δh⋅cos(½⋅z⋅βy)</returns>
		public static double CalculateDeltaH( EstimatedParameters estimatedParameters, double normalToothThicknessSyn, double measuredDiameterDy, double pitchDiameter )
		{
			var adjustedBetaDinIso = AdjustedBetaDinIso.Calculate( estimatedParameters.RadToothLeaningAngle, pitchDiameter, measuredDiameterDy );
			// Arc height is dy/2·(1 − cos θ) with θ = s·cos β/dy. For example, dy 100 and θ 0.1
			// give 50 · 0.004996 ≈ 0.25.
			return measuredDiameterDy * ( 1 - Math.Cos( normalToothThicknessSyn * Math.Cos( adjustedBetaDinIso ) / measuredDiameterDy ) ) / 2;
		}
	}
}
