/*
 * Stores the accuracy-analysis settings of a gear pair: the chosen precision standard, one
 * accuracy grade per standard, and a nested block of GOST options with its result parameters. Both
 * classes are serializable and repair themselves in their OnDeserialized hooks, so data that lacks
 * grades or nested objects still ends up with grade 6 and non-null members.
 */
using System;
using System.Runtime.Serialization;

namespace SelroLia.Gears.Plugin
{
    [Serializable]
    internal class AccuracyAnalysisParameters
    {
        public PrecisionAnalysisStandard Standard { get; set; }
        public int GostAccuracyGrade { get; set; } = 6;
        public int DinAccuracyGrade { get; set; } = 6;
        public int IsoAccuracyGrade { get; set; } = 6;
        public GostAccuracyAnalysisParameters Gost { get; set; } = new GostAccuracyAnalysisParameters();
        public AccuracyAnalysisParameters()
        {
        }
        /// <summary>
        /// A grade of 0 counts as unset and is replaced by 6, the same value the initializers give.
        /// A null Gost block is recreated with its own defaults.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            if (GostAccuracyGrade == 0)
            {
                GostAccuracyGrade = 6;
            }

            if (DinAccuracyGrade == 0)
            {
                DinAccuracyGrade = 6;
            }

            if (IsoAccuracyGrade == 0)
            {
                IsoAccuracyGrade = 6;
            }

            if (Gost == null)
            {
                Gost = new GostAccuracyAnalysisParameters();
            }
        }
    }

    [Serializable]
    internal class GostAccuracyAnalysisParameters
    {
        public int KinematicsAccuracyGrade { get; set; } = 6;
        public int SmoothOperationAccuracyGrade { get; set; } = 6;
        public int ContactAccuracyGrade { get; set; } = 6;
        public bool DifferentAccuracyGrade { get; set; } = false;
        public PairingsTypeGost1643 PairingsType { get; set; } = PairingsTypeGost1643.C;
        public CenterDistanceAccuracyClassGost1643 CenterDistanceAccuracyClass { get; set; } = CenterDistanceAccuracyClassGost1643.IV;
        public bool CustomCenterDistanceAccuracyClass { get; set; } = false;
        public BacklashAccuracyTypeGost1643 BacklashAccuracyTypeGost1643 { get; set; } = BacklashAccuracyTypeGost1643.a;
        public bool CustomBacklashAccuracyTypeGost1643 { get; set; } = false;
        public GostAccuracyAnalysisResultParameters ResultParameters { get; set; } = new GostAccuracyAnalysisResultParameters();

        /// <summary>
        /// Only ResultParameters is repaired here; the grades, flags and enum choices keep whatever
        /// values the stored data supplied.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            if (ResultParameters == null)
            {
                ResultParameters = new GostAccuracyAnalysisResultParameters();
            }
        }
    }
}
