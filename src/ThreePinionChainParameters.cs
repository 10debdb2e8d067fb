/*
 * Holds serializable settings with defaults for module, center distances, ratios, tooth counts and
 * working depths. GetInputParameters enumerates eight input parameters from ContourInput and
 * ChamferToothParameters in a fixed order, and everything done to them follows that order.
 * InitializeHolders numbers them from ThreePinionChain.ParametersOffset and creates their holders
 * for an owner, both at construction and after deserialization. SetInputParameters,
 * ApplyReferences and ReleaseReferences pair or walk the same sequence, so two instances line up
 * parameter by parameter. Assign copies the plain properties separately.
 */
namespace SelroLia.Gears.Plugin
{
	using SelroLia.Model.Model3D;

	[System.Serializable]
	internal class ThreePinionChainParameters
	{
		public double Module
		{
			get;
			set;
		} = 1;

		public ModuleStandard ModuleStandard
		{
			get;
			set;
		}

		public ContourStandard ContourStandard
		{
			get;
			set;
		}

		public GeometricCalculationStandard GeometricCalculationStandard
		{
			get;
			set;
		}

		public double ToothLeaningAngle
		{
			get;
			set;
		}

		public AngleType AngleType
		{
			get;
			set;
		} = AngleType.Left;

		public double WorkingDepth
		{
			get;
			set;
		} = 35;

		public double FirstCenterDistance
		{
			get;
			set;
		} = 100;

		public double SecondCenterDistance
		{
			get;
			set;
		} = 150;

		public double GeneralCenterDistance
		{
			get;
			set;
		}

		public double SkewAngle
		{
			get;
			set;
		}

		public double GeneralRatio
		{
			get;
			set;
		} = 2;

		public double FirstRatio
		{
			get;
			set;
		} = 2;

		public double FirstRatioInput
		{
			get;
			set;
		}

		public double SecondRatio
		{
			get;
			set;
		} = 2;

		public double PinionTeethNumber
		{
			get;
			set;
		} = 20;

		public double FirstGearTeethNumber
		{
			get;
			set;
		} = 25;

		public double SecondGearTeethNumber
		{
			get;
			set;
		} = 35;

		public double PinionOffset
		{
			get;
			set;
		}

		public double FirstGearOffset
		{
			get;
			set;
		}

		public double SecondGearOffset
		{
			get;
			set;
		}

		public double InputModule
		{
			get;
			set;
		} = 1;

		public double CorrectionSecondGearAngle
		{
			get;
			set;
		}

		public ContourInput ContourInput
		{
			get;
			set;
		} = new ContourInput();

		public ControlIntersectionParamer ControlIntersectionParamer
		{
			get;
			set;
		} = ControlIntersectionParamer.NonControl;

		public double ToleranceGeneralRatio
		{
			get;
			set;
		} = .1;

		public IncludeNonToleranceSolution IncludeNonToleranceSolution
		{
			get;
			set;
		} = IncludeNonToleranceSolution.NonInclude;

		public double LimitGeneralOverlopCoefficient
		{
			get;
			set;
		} = 1;

		public ThreePinionChainTypeModel ThreePinionChainType
		{
			get;
			set;
		}

		public UserModuleInTwoTeethNumberModel UserModule
		{
			get;
			set;
		}

		public UserDepthForEachObj UserDepthForEachObj
		{
			get;
			set;
		}

		public double WorkingDepthPinion
		{
			get;
			set;
		} = 35;

		public double WorkingDepthFirstGear
		{
			get;
			set;
		} = 35;

		public double WorkingDepthSecondGear
		{
			get;
			set;
		} = 35;

		public ChamferToothParameters ChamferToothParameters
		{
			get;
			set;
		} = new ChamferToothParameters();

		public bool IsChamferEnabled
		{
			get;
			set;
		}

		public bool CenterGearDepth
		{
			get;
			set;
		}

		public double AdditionalGearCorrectedOffsetY
		{
			get;
			set;
		}

		public double AdditionalRotationCorrection
		{
			get;
			set;
		}

		/// <summary>
		/// Property initializers have already built ContourInput and ChamferToothParameters when
		/// the body runs, so holders can be created for owner at once.
		/// </summary>
		public ThreePinionChainParameters(ProxyOperation owner)
		{
			InitializeHolders(owner);
		}

		private void InitializeHolders(ProxyOperation owner)
		{
			var parameter = ThreePinionChain.ParametersOffset;
			foreach (var item in GetInputParameters())
			{
				// A null item creates no holder but still consumes its number, so positions stay
				// fixed: with ThreePinionChain.ParametersOffset at N, HfCoefficient always gets N
				// + 4 and the chamfer Angle N + 7.
				item?.CreateHolder(parameter, owner);
				parameter++;
			}
		}

		/// <summary>
		/// ContourInput and ChamferToothParameters are not reassigned here; their values move
		/// through SetInputParameters.
		/// </summary>
		internal void Assign(ThreePinionChainParameters other)
		{
			Module = other.Module;
			ModuleStandard = other.ModuleStandard;
			ContourStandard = other.ContourStandard;
			GeometricCalculationStandard = other.GeometricCalculationStandard;
			ToothLeaningAngle = other.ToothLeaningAngle;
			AngleType = other.AngleType;
			WorkingDepth = other.WorkingDepth;
			FirstCenterDistance = other.FirstCenterDistance;
			SecondCenterDistance = other.SecondCenterDistance;
			GeneralCenterDistance = other.GeneralCenterDistance;
			SkewAngle = other.SkewAngle;
			GeneralRatio = other.GeneralRatio;
			FirstRatio = other.FirstRatio;
			FirstRatioInput = other.FirstRatioInput;
			SecondRatio = other.SecondRatio;
			PinionTeethNumber = other.PinionTeethNumber;
			FirstGearTeethNumber = other.FirstGearTeethNumber;
			SecondGearTeethNumber = other.SecondGearTeethNumber;
			PinionOffset = other.PinionOffset;
			FirstGearOffset = other.FirstGearOffset;
			SecondGearOffset = other.SecondGearOffset;
			InputModule = other.InputModule;
			CorrectionSecondGearAngle = other.CorrectionSecondGearAngle;
			ControlIntersectionParamer = other.ControlIntersectionParamer;
			ToleranceGeneralRatio = other.ToleranceGeneralRatio;
			IncludeNonToleranceSolution = other.IncludeNonToleranceSolution;
			LimitGeneralOverlopCoefficient = other.LimitGeneralOverlopCoefficient;
			ThreePinionChainType = other.ThreePinionChainType;
			UserModule = other.UserModule;
			UserDepthForEachObj = other.UserDepthForEachObj;
			WorkingDepthPinion = other.WorkingDepthPinion;
			WorkingDepthFirstGear = other.WorkingDepthFirstGear;
			WorkingDepthSecondGear = other.WorkingDepthSecondGear;
			IsChamferEnabled = other.IsChamferEnabled;
			CenterGearDepth = other.CenterGearDepth;
			AdditionalGearCorrectedOffsetY = other.AdditionalGearCorrectedOffsetY;
			AdditionalRotationCorrection = other.AdditionalRotationCorrection;
		}

		/// <summary>
		/// This order fixes each parameter's holder number and the pairing used by
		/// SetInputParameters and ApplyReferences; reordering or inserting entries shifts both.
		/// </summary>
		private System.Collections.Generic.IEnumerable<InputParameter> GetInputParameters()
		{
			yield return ContourInput.PressureAngle;
			yield return ContourInput.RadialBacklashCoefficient;
			yield return ContourInput.BoundaryToothDepthCoefficient;
			yield return ContourInput.FilletRadius;
			yield return ContourInput.HfCoefficient;
			yield return ChamferToothParameters.FirstOffset;
			yield return ChamferToothParameters.SecondOffset;
			yield return ChamferToothParameters.Angle;
		}

		[System.Runtime.Serialization.OnDeserialized]
		internal void OnDeserializedMethod(System.Runtime.Serialization.StreamingContext context)
		{
			// Holders are rebuilt only when the streaming context carries a ThreePinionChain,
			// which becomes their owner; with any other context none are created here.
			if (context.Context is ThreePinionChain obj)
			{
				InitializeHolders(obj);
			}
		}

		internal void SetInputParameters(ThreePinionChainParameters other)
		{
			// Zip pairs entries by position, and both sides yield the same eight entries, so each
			// parameter meets its counterpart; a pair with null on either side is skipped.
			foreach (var tuple in System.Linq.Enumerable.Zip(GetInputParameters(), other.GetInputParameters(), (p1, p2) => System.Tuple.Create(p1, p2)))
			{
				if (tuple.Item1 != null && tuple.Item2 != null)
				{
					tuple.Item1.Set(tuple.Item2);
				}
			}
		}

		internal void ApplyReferences(ThreePinionChainParameters other)
		{
			foreach (var tuple in System.Linq.Enumerable.Zip(GetInputParameters(), other.GetInputParameters(), (p1, p2) => System.Tuple.Create(p1, p2)))
			{
				if (tuple.Item1 != null && tuple.Item2 != null)
				{
					// Points this holder at the other holder's Value; ReleaseReferences undoes
					// this for every non-null entry.
					tuple.Item1.VariableHolder.SetReference(tuple.Item2.VariableHolder.Value);
				}
			}
		}

		internal void ReleaseReferences()
		{
			foreach (var item in GetInputParameters())
			{
				// Null entries are skipped.
				item?.VariableHolder.ReleaseReference();
			}
		}
	}
}
