/*
 * Holds the settings and results of a single-row planetary gear, with defaults for a new one, and
 * links part of them to input-parameter holders. The chamfer and contour values listed by
 * GetInputParameters get holders with consecutive IDs when the object is built or deserialized.
 * Assign, SetInputParameters, ApplyReferences and ReleaseReferences all walk that same list,
 * pairing two instances by position. CalcResult writes computed teeth numbers, offsets, ratios and
 * corrections into these properties, and FillGearPairs reads them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
	[Serializable]
	internal class SingleRowPlanetaryGearParameters
	{
		public ModuleStandard ModuleStandard { get; set; }
		public AngleType AngleType { get; set; } = AngleType.Left;
		public double WorkingDepth { get; set; } = 35;
		public double SunPinionTransmissionRatio { get; set; } 
		public double SunPinionTransmissionRatioInput { get; set; }
		public double SatellitGearTransmissionRatio { get; set; }
		public double CrownInternalGearTransmissionRatio { get; set; } = 2;
		public double SunPinionTeethNumber { get; set; } 
		public double SatellitGearTeethNumber { get; set; } 
		public double CrownInternalGearTeethNumber { get; set; } 
		public double SunPinionOffset { get; set; } 
		public double SatellitGearOffset { get; set; } 
		public double CrownInternalGearOffset { get; set; } 
		public double CenterDistance { get; set; } = 100;
		public int SatelliteGearCount { get; set; } = 3;
		public ControlIntersectionParamer ControlIntersectionParamer { get; set; } = ControlIntersectionParamer.NonControl;
		public double ToleranceGeneralRatio { get; set; } = 0.1;
		public double InternalgearCorrectionAngle { get; set; } 
		public IncludeNonToleranceSolution IncludeNonToleranceSolution { get; set; } = IncludeNonToleranceSolution.NonInclude;
		public double LimitGeneralOverlopCoefficient { get; set; } = 1;
		public ElementOfPlanetaryGear InputElementOfPlanetaryGear { get; set; }
		public ElementOfPlanetaryGear OutputElementOfPlanetaryGear { get; set; } =ElementOfPlanetaryGear.CrownInternalGear;

		public UserDepthForEachObj UserDepthForEachObj { get; set; }
		public double WorkingDepthSunPinion { get; set; } = 35;
		public double WorkingDepthSatellitGear { get; set; } = 35;
		public double WorkingDepthCrownInternalGear { get; set; } = 35;

		public ContourInput ContourInput = new ContourInput();
		public ContourStandard ContourStandard { get; set; }

		public GeometricCalculationStandard GeometricCalculationStandard { get; set; }
		public double ToothLeaningAngle { get; set; }
		public ChamferToothParameters  ChamferToothParameters { get; set; } = new ChamferToothParameters();
		public bool IsChamferEnabled { get; set; }
		public bool CenterGearDepth { get; set; }
		public double AdditionalGearCorrectedOffsetY { get; set; }
		public double AdditionalRotationCorrection { get; set; }
		public double Module { get; set; }= 1;

		/// <summary>
		/// The owner is required here because holders are created during construction.
		/// </summary>
		public SingleRowPlanetaryGearParameters(ProxyOperation owner)
		{
			InitializeHolders(owner);
		}

		/// <summary>
		/// IDs start at SingleRowPlanetaryGear.ParametersOffset and advance for every entry, null
		/// or not, so each position keeps its ID. With offset N: FirstOffset gets N, SecondOffset
		/// N+1, Angle N+2, PressureAngle N+3, through HfCoefficient N+7.
		/// </summary>
		private void InitializeHolders(ProxyOperation owner)
		{
			int currentID = SingleRowPlanetaryGear.ParametersOffset;

			foreach (InputParameter parameter in GetInputParameters())
			{
				if (parameter != null)
				{
					parameter.CreateHolder(currentID, owner);
				}

				currentID++;
			}
		}
		
		/// <summary>
		/// Copies every plain property from other, then the holder-backed values through
		/// SetInputParameters; the ContourInput and ChamferToothParameters objects themselves are
		/// not replaced, only their listed values. A null other throws at the first read.
		/// </summary>
		public void Assign(SingleRowPlanetaryGearParameters other)
		{
			ModuleStandard = other.ModuleStandard;
			ContourStandard = other.ContourStandard;
			GeometricCalculationStandard = other.GeometricCalculationStandard;
			ToothLeaningAngle = other.ToothLeaningAngle;
			AngleType = other.AngleType;
			WorkingDepth = other.WorkingDepth;
			SunPinionTransmissionRatio = other.SunPinionTransmissionRatio;
			SunPinionTransmissionRatioInput = other.SunPinionTransmissionRatioInput;
			SatellitGearTransmissionRatio = other.SatellitGearTransmissionRatio;
			CrownInternalGearTransmissionRatio = other.CrownInternalGearTransmissionRatio;
			SunPinionTeethNumber = other.SunPinionTeethNumber;
			SatellitGearTeethNumber = other.SatellitGearTeethNumber;
			CrownInternalGearTeethNumber = other.CrownInternalGearTeethNumber;
			SunPinionOffset = other.SunPinionOffset;
			SatellitGearOffset = other.SatellitGearOffset;
			CrownInternalGearOffset = other.CrownInternalGearOffset;
			CenterDistance = other.CenterDistance;
			SatelliteGearCount = other.SatelliteGearCount;
			ControlIntersectionParamer = other.ControlIntersectionParamer;
			ToleranceGeneralRatio = other.ToleranceGeneralRatio;
			InternalgearCorrectionAngle = other.InternalgearCorrectionAngle;
			IncludeNonToleranceSolution = other.IncludeNonToleranceSolution;
			LimitGeneralOverlopCoefficient = other.LimitGeneralOverlopCoefficient;
			InputElementOfPlanetaryGear = other.InputElementOfPlanetaryGear;
			OutputElementOfPlanetaryGear = other.OutputElementOfPlanetaryGear;

				UserDepthForEachObj = other.UserDepthForEachObj;
				WorkingDepthSunPinion = other.WorkingDepthSunPinion;
				WorkingDepthSatellitGear = other.WorkingDepthSatellitGear;
				WorkingDepthCrownInternalGear = other.WorkingDepthCrownInternalGear;

			IsChamferEnabled = other.IsChamferEnabled;
			CenterGearDepth = other.CenterGearDepth;
			AdditionalGearCorrectedOffsetY = other.AdditionalGearCorrectedOffsetY;
			AdditionalRotationCorrection = other.AdditionalRotationCorrection;
			Module = other.Module;
			SetInputParameters(other);
		}

		/// <summary>
		/// After deserialization a zero Module is set back to the default 1, and holders are
		/// recreated only when the streaming context carries the owning SingleRowPlanetaryGear;
		/// with any other context none are created here.
		/// </summary>
		[OnDeserialized]
		internal void OnDeserializedMethod(StreamingContext context)
		{
			if (Module == 0)
			{
				Module = 1;
			}

			var gear = context.Context as SingleRowPlanetaryGear;
			if (gear != null)
			{
				InitializeHolders(gear);
			}
		}

		/// <summary>
		/// Pairs the listed parameters of both instances by position and copies each value; a pair
		/// with either side null is skipped. Both lists come from the same method, so Zip covers
		/// every entry.
		/// </summary>
		internal void SetInputParameters(SingleRowPlanetaryGearParameters other)
		{
			foreach (var tuple in GetInputParameters().Zip(other.GetInputParameters(),
				(p1, p2) => Tuple.Create(p1, p2)))
			{
				if (tuple.Item1 != null && tuple.Item2 != null)
				{
					tuple.Item1.Set(tuple.Item2);
				}
			}
		}

		/// <summary>
		/// Unlike SetInputParameters, this makes each holder refer to the other instance's holder
		/// value instead of copying it.
		/// </summary>
		internal void ApplyReferences(SingleRowPlanetaryGearParameters other)
		{
			foreach (var tuple in GetInputParameters().Zip(other.GetInputParameters(),
				(p1, p2) => Tuple.Create(p1, p2)))
			{
				if (tuple.Item1 != null && tuple.Item2 != null)
				{
					tuple.Item1.VariableHolder.SetReference(tuple.Item2.VariableHolder.Value);
				}
			}
		}

		/// <summary>
		/// Drops the reference of every non-null holder in the list.
		/// </summary>
		internal void ReleaseReferences()
		{
			foreach (InputParameter parameter in GetInputParameters())
			{
				if (parameter != null)
				{
					parameter.VariableHolder.ReleaseReference();
				}
			}
		}

		/// <summary>
		/// This order fixes both the holder IDs and the position pairing used above; inserting or
		/// reordering entries shifts the IDs of all later ones.
		/// </summary>
		private IEnumerable<InputParameter> GetInputParameters()
		{
			yield return ChamferToothParameters.FirstOffset;
			yield return ChamferToothParameters.SecondOffset;
			yield return ChamferToothParameters.Angle;

			yield return ContourInput.PressureAngle;
			yield return ContourInput.RadialBacklashCoefficient;
			yield return ContourInput.BoundaryToothDepthCoefficient;
			yield return ContourInput.FilletRadius;
			yield return ContourInput.HfCoefficient;
		}
	}
}
