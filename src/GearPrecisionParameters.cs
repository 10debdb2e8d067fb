/*
 * Holds spline settings for a gear pair: each wheel has an Evolvent and a Throhoid spline, each
 * defaulting to degree 3 and 7 points. The Assign methods copy another instance level by level
 * into the objects this one already owns.
 */
using System;

namespace SelroLia.Gears.Plugin
{
	[Serializable]
	class PrecisionParameters
	{
		public GearPrecisionParameters Pinion { get; set; } = new GearPrecisionParameters();
		public GearPrecisionParameters Gear { get; set; } = new GearPrecisionParameters();

        internal void Assign(PrecisionParameters precisionParameters)
        {
            Pinion.Assign(precisionParameters.Pinion);
            Gear.Assign(precisionParameters.Gear);
        }
    }

	[Serializable]
	class GearPrecisionParameters
	{
		public SplineParameters Evolvent { get; set; } = new SplineParameters();

		public SplineParameters Throhoid { get; set; } = new SplineParameters();

        internal void Assign(GearPrecisionParameters pinion)
        {
            Evolvent.Assign(pinion.Evolvent);
			Throhoid.Assign(pinion.Throhoid);
        }
    }

	[Serializable]
	class SplineParameters
	{
		public int Degree { get; set; } = 3;
		public int PointsCount { get; set; } = 7;

        /// <summary>
        /// Only int values are copied, so after Assign the two instances share no objects at this
        /// level.
        /// </summary>
        internal void Assign(SplineParameters evolvent)
        {
            Degree = evolvent.Degree;
            PointsCount = evolvent.PointsCount;
        }
    }
}
