/*
 * Holds standardized material and load data: hardening choice, hardness values and units, blank
 * manufacturing type, load direction, torque, tolerance, yield strength and roughness. After
 * deserialization it gives defaults to members the stored data left null. Assign copies the enum
 * settings and a few values from another instance. WriteToTable writes labelled rows to a
 * two-column table, turning enum values into localized resource text through switches and
 * GetUnits.
 */
using System;
using System.Runtime.Serialization;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
	[Serializable]
	class StandardizedOperatingToothParameters
	{
        public SurfaceMaterialСharacteristic SurfaceHardeningEnabled { get; set; }

        /// <summary>
        /// Вид ХТО (цементация, нитроцементация, поверхностная закалка)
        /// </summary>
        public TypeOfSurfaceHardening SurfaceHardeningType { get; set; }

        /// <summary>
        /// Тип заготовок, получаемых путем ковки, сварки, прокатки, точного литья и т. п
        /// </summary>
        public TypeBlankManufacturing TypeBlankManufacturing { get; set; }

        /// <summary>
        /// Вид единицы измерения твердости поверхности зубъев
        /// </summary>
        public TypeHardnessUnit SurfaceHardnessType { get; set; }

        /// <summary>
        /// Вид единицы измерения твердости сердцевинны зубьев
        /// </summary>
        public TypeHardnessUnit BodyHardnessType { get; set; }

        /// <summary>
        /// Вид передачи (односторонннее или реверсивное)
        /// </summary>
        public TypeGostLoadOnObject GostLoadType { get; set; }

        /// <summary>
        /// Твердость материала
        /// </summary>
        public DoubleParameter SurfaceHardness { get; set; } = new DoubleParameter(300);

        /// <summary>
        /// Body hardness starts at 300 like surface hardness; its unit text comes from
        /// BodyHardnessType, not SurfaceHardnessType.
        /// </summary>
        public DoubleParameter BodyHardness { get; set; } = new DoubleParameter(300);
        public DoubleUnitParameter OtherGearingTorque { get; set; } = new DoubleUnitParameter(0, StandardUnits.Torque.NewtonMeter);
        /// <summary>
        /// Коэффициент долговечности с учетом влияния шлифования переходной поверхности зубьев YbL
        /// </summary>
        public DoubleParameter CoefficientYn { get; set; } = new DoubleParameter(1);
        public DoubleDefaultParameter ParameterFpb { get; set; } = new DoubleDefaultParameter(0);
        public DoubleUnitParameter YieldStrength { get; set; } = new DoubleUnitParameter(450, StandardUnits.Pressure.Megapascal);
        /// <summary>
        /// шероховатость поверхности μм
        /// </summary>
        public double Roughness { get; set; } = 3.2;

        /// <summary>
        /// Deserialization does not run property initializers, so these checks give any member the
        /// stored data left null the same default a new object gets.
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            if (OtherGearingTorque == null)
            {
                OtherGearingTorque = new DoubleUnitParameter(0, StandardUnits.Torque.NewtonMeter);
            }
            if (ParameterFpb == null)
            {
                ParameterFpb = new DoubleDefaultParameter(0);
            }
        }

        /// <summary>
        /// ParameterFpb is taken by reference, so both instances then share one object; the other
        /// copied members are enums or a double.
        /// </summary>
        internal void Assign(StandardizedOperatingToothParameters other)
        {
            SurfaceHardeningEnabled = other.SurfaceHardeningEnabled;
			SurfaceHardeningType = other.SurfaceHardeningType;
			TypeBlankManufacturing = other.TypeBlankManufacturing;
			SurfaceHardnessType = other.SurfaceHardnessType;
			BodyHardnessType = other.BodyHardnessType;
			GostLoadType = other.GostLoadType;
			Roughness = other.Roughness;
			ParameterFpb = other.ParameterFpb;
        }

		/// <summary>
		/// Writes rows in a fixed order. The hardening type row appears only when surface hardening
		/// is selected, and the other-gearing torque and Yn rows appear only for two-sided load.
		/// </summary>
		internal void WriteToTable(TwoColumnTable table)
        {
            // The enum is reduced to a bool, so the row gets true only for SurfaceHardening and
            // false for any other value.
            var surfaceHardeningEnabled = SurfaceHardeningEnabled == SurfaceMaterialСharacteristic.SurfaceHardening;
            table.AddRow(Properties.Resources.IDS_SurfaceHardening, surfaceHardeningEnabled);

			if(surfaceHardeningEnabled)
			{
                // An enum value not matched below leaves this empty, and the row is still written
                // with the empty text.
                var surfaceHardeningType = "";
				switch(SurfaceHardeningType)
				{
                    case TypeOfSurfaceHardening.Harding:
                        surfaceHardeningType = Properties.Resources.IDS_SurfaceHardeningType;
						break;
					case TypeOfSurfaceHardening.Cementation:
						surfaceHardeningType = Properties.Resources.IDS_SurfaceHardeningTypeCementation;
						break;
					case TypeOfSurfaceHardening.NitroCementation:
						surfaceHardeningType = Properties.Resources.IDS_SurfaceHardeningTypeNitroCementation;
                        break;
                    case TypeOfSurfaceHardening.Nitration:
						surfaceHardeningType = Properties.Resources.IDS_SurfaceHardeningTypeSurface;
						break;
				}

				table.AddRow(Properties.Resources.IDS_SurfaceHardeningType, surfaceHardeningType);
			}

			// The label is built from the hardness text, then the surface or body text, then the
			// unit text. For example, with SurfaceHardnessType HB the unit comes from
			// IDS_HardeningUnits.
			table.AddRow(Properties.Resources.IDS_Hardness + ": " + Properties.Resources.IDS_SurfaceHardness + ", " + GetUnits(SurfaceHardnessType), SurfaceHardness.Value);
			table.AddRow(Properties.Resources.IDS_Hardness + ": " + Properties.Resources.IDS_BodyHardness + ", " + GetUnits(BodyHardnessType), BodyHardness.Value);
			table.AddRow(Properties.Resources.IDS_Roughness + ", " + Properties.Resources.IDS_RoughnessLabel, Roughness);

            // As above, an unmatched manufacturing type still writes the row, with empty text.
            var blank = "";
			switch (TypeBlankManufacturing)
			{
				case TypeBlankManufacturing.forging:
					blank = Properties.Resources.IDS_ForgingManufacturingType;
					break;
				case TypeBlankManufacturing.rolling:
					blank = Properties.Resources.IDS_ForgingManufacturingType;
					break;
				case TypeBlankManufacturing.casting:
					blank = Properties.Resources.IDS_CastingManufacturingType;
					break;
			}
            table.AddRow(Properties.Resources.IDS_BlankManufacturingType, blank);

			// Any load type other than Onesided shows the two-sided text, while the two rows below
			// need exactly Twosided.
			table.AddRow(Properties.Resources.IDS_LoadType, GostLoadType == TypeGostLoadOnObject.Onesided ? Properties.Resources.IDS_LoadTypeOnesided : Properties.Resources.IDS_LoadTypeTwosided);
			if (GostLoadType == TypeGostLoadOnObject.Twosided)
			{
				table.AddRow(Properties.Resources.IDS_OtherGearingTorque, OtherGearingTorque);
				table.AddRow(Properties.Resources.IDS_CoefficientYn_ + ", " + Properties.Resources.IDS_CoefficientYn_Label, CoefficientYn.Value);
			}
			table.AddRow(Properties.Resources.IDS_ToothPitchLimitTolerance, ParameterFpb.Value);
			table.AddRow(Properties.Resources.IDS_YieldStrength, YieldStrength);

		}

        /// <summary>
        /// HB and HRC map to their own unit resources; any other value falls through to the last
        /// resource.
        /// </summary>
        private string GetUnits(TypeHardnessUnit surfaceHardnessType)
        {
            if(surfaceHardnessType == TypeHardnessUnit.HB)
            {
                return Properties.Resources.IDS_HardeningUnits;
			}
            else if(surfaceHardnessType == TypeHardnessUnit.HRC)
            {
                return Properties.Resources.IDS_HardeningSurfaceUnits;
            }
            else
            {
                return Properties.Resources.IDS_HardeningNitroUnits;

            }
        }
    }
}
