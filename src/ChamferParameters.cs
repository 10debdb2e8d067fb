/*
 * Stores chamfer settings for a gear pair, one tooth parameter set per wheel plus two switches,
 * with both offsets defaulting to 1.5 mm and the angle to 45 degrees. Assign copies another
 * instance into this one member by member.
 */
using System;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
	[Serializable]
	class ChamferParameters
	{
		public ChamferToothParameters Pinion
		{
			get;
			set;
		} = new ChamferToothParameters();

		public ChamferToothParameters Gear
		{
			get;
			set;
		} = new ChamferToothParameters();

		public bool Enabled
		{
			get;
			set;
		}

		public bool SameAsPinionGearParameters
		{
			get;
			set;
		} = true;

		public void Assign(ChamferParameters other)
		{
			// Pinion and Gear are filled in place, not replaced, so references already held to
			// them stay valid.
			Pinion.Assign(other.Pinion);
			Gear.Assign(other.Gear);
			Enabled = other.Enabled;
			SameAsPinionGearParameters = other.SameAsPinionGearParameters;
        }
    }

	[Serializable]
	class ChamferToothParameters
	{
		public TypeGearsChamers ChamferType { get; set; }

		public DoubleUnitParameter FirstOffset { get; set; } = new DoubleUnitParameter(1.5, StandardUnits.Length.Millimeter);

		public DoubleUnitParameter SecondOffset { get; set; } = new DoubleUnitParameter(1.5, StandardUnits.Length.Millimeter);

		public DoubleUnitParameter Angle { get; set; } = new DoubleUnitParameter(45, StandardUnits.Angle.Degree);

		public void Assign(ChamferToothParameters other)
		{
			ChamferType = other.ChamferType;
		}
	}
}
