/*
 * Declares a fixed catalogue of PsTableParameter descriptors for worm gearing: a worm group, a
 * wheel group, and two more entries at the end. Each descriptor is built from a key string, a
 * display name taken from the project resources, a symbol string and a false flag. An object
 * initializer then marks it as required, as a control parameter, as a reference parameter, or a
 * mix of these. The class keeps no instance data. Callers read the static readonly fields
 * directly, so every caller shares the same descriptor objects, and the three flags are the only
 * thing that varies beyond the constructor arguments.
 */
namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// The static fields carry all the data. C# runs their initializers once, in the order they are
	/// declared, when the type is first used, so a descriptor that used an earlier field would see
	/// it already built.
	/// </summary>
	public class WormPsTableParameter
	{
		/// <summary>
		/// Creating an instance adds nothing, because every descriptor is static and is reached
		/// through the class name.
		/// </summary>
		public WormPsTableParameter()
		{
		}

		/// <summary>
		/// The worm group starts here. Each resource property is read once, while the static field
		/// is being initialized, and the constructor receives the resulting string. A later change
		/// of resource culture does not change these names. This entry takes its display name from
		/// the bevel resource entry rather than a worm one.
		/// </summary>
		static public readonly PsTableParameter Module = new PsTableParameter("module", Properties.Resources.IDS_BevelPsTableParameter_OuterTransverseModule, "m", false) { IsRequired = true };
		static public readonly PsTableParameter WormTeethNumber = new PsTableParameter("wormTeethNumber", Properties.Resources.IDS_WormPsTableParameter_WormTeethNumber, "z<<^1>>", false) { IsRequired = true };
		/// <summary>
		/// Object initializers run after the constructor, so IsRequired = true overrides whatever
		/// default the constructor gives that property.
		/// </summary>
		static public readonly PsTableParameter WormType = new PsTableParameter("wormType", Properties.Resources.IDS_WormPsTableParameter_WormType, "", false) { IsRequired = true };
		static public readonly PsTableParameter ReferenceLeadAngle = new PsTableParameter("referenceLeadAngle", Properties.Resources.IDS_WormPsTableParameter_ReferenceLeadAngle, "γ", false) { IsRequired = true };
		static public readonly PsTableParameter BaseLeadAngle = new PsTableParameter("baseLeadAngle", Properties.Resources.IDS_WormPsTableParameter_BaseLeadAngle, "γ<<^b1>>", false) { IsRequired = true };
		static public readonly PsTableParameter AngleDirection = new PsTableParameter("angleDirection", Properties.Resources.IDS_WormPsTableParameter_AngleDirection, "", false) { IsRequired = true };
		static public readonly PsTableParameter SourceWorm = new PsTableParameter("sourceWorm", Properties.Resources.IDS_WormPsTableParameter_SourceWorm, "", false) { IsRequired = true };
		static public readonly PsTableParameter PressureAxialAngle = new PsTableParameter("pressureAxialAngle", Properties.Resources.IDS_WormPsTableParameter_PressureAxialAngle, "α<<^x>>", false) { IsRequired = true };
		static public readonly PsTableParameter PressureNormalAngle = new PsTableParameter("pressureNormalAngle", Properties.Resources.IDS_WormPsTableParameter_PressureNormalAngle, "α<<^n>>", false) { IsRequired = true };
		static public readonly PsTableParameter ToothDepthCoeff = new PsTableParameter("toothDepthCoeff", Properties.Resources.IDS_WormPsTableParameter_ToothDepthCoeff, "h*", false) { IsRequired = true };
		static public readonly PsTableParameter AddendumCoeff = new PsTableParameter("addendumCoeff", Properties.Resources.IDS_WormPsTableParameter_AddendumCoeff, "h*<<^a>>", false) { IsRequired = true };
		static public readonly PsTableParameter ThicknessCoeff = new PsTableParameter("thicknessCoeff", Properties.Resources.IDS_WormPsTableParameter_ThicknessCoeff, "s*", false) { IsRequired = true };
		static public readonly PsTableParameter CurvatureCoeff = new PsTableParameter("curvatureCoeff", Properties.Resources.IDS_WormPsTableParameter_CurvatureCoeff, "ρ*<<^f>>", false) { IsRequired = true };
		/// <summary>
		/// The GOST and DIN accuracy grades are two separate required descriptors, each with its
		/// own key and resource name, rather than one entry with a choice.
		/// </summary>
		static public readonly PsTableParameter WormAccuracyGradeGost = new PsTableParameter("wormaccuracyGradeGost", Properties.Resources.IDS_WormPsTableParameter_WormAccuracyGrade_Gost, "", false) { IsRequired = true };
		static public readonly PsTableParameter WormAccuracyGradeDin = new PsTableParameter("wormaccuracyGradeDin", Properties.Resources.IDS_WormPsTableParameter_WormAccuracyGrade_Din, "", false) { IsRequired = true };
		/// <summary>
		/// The control entries start here. These four are both required and flagged
		/// IsControlParameter.
		/// </summary>
		static public readonly PsTableParameter WormThicknessChord = new PsTableParameter("wormThicknessChord", Properties.Resources.IDS_WormPsTableParameter_WormThicknessChord, "s̅<<^a1>>", false) { IsRequired = true, IsControlParameter = true };
		static public readonly PsTableParameter WormHeightChord = new PsTableParameter("wormHeightChord", Properties.Resources.IDS_WormPsTableParameter_WormHeightChord, "h̅<<^a1>>", false) { IsRequired = true, IsControlParameter = true };
		static public readonly PsTableParameter WormDimensionByRoll = new PsTableParameter("wormDimensionByRoll", Properties.Resources.IDS_WormPsTableParameter_WormDimensionByRoll, "M<<^1>>", false) { IsRequired = true, IsControlParameter = true };
		static public readonly PsTableParameter WormRollDiameter = new PsTableParameter("wormRollDiameter", Properties.Resources.IDS_WormPsTableParameter_WormRollDiameter, "D", false) { IsRequired = true, IsControlParameter = true };
		/// <summary>
		/// Parameter_fPx and Parameter_fr set only IsControlParameter. Their IsRequired keeps
		/// whatever value the constructor assigns, so nothing here forces a value for them.
		/// </summary>
		static public readonly PsTableParameter Parameter_fPx = new PsTableParameter("parameter_fPx", Properties.Resources.IDS_WormPsTableParameter_Parameter_fPx, "f<<^Px>>", false) { IsControlParameter = true };
		static public readonly PsTableParameter Parameter_fr = new PsTableParameter("parameter_fr", Properties.Resources.IDS_WormPsTableParameter_Parameter_fr, "f<<^Px>>", false) { IsControlParameter = true };
		/// <summary>
		/// The reference entries start here. WormReferenceDiameter and WormLead are both required
		/// and reference parameters, while CenterDistance through WheelConnectDrawing set only
		/// IsReferenceParameter.
		/// </summary>
		static public readonly PsTableParameter WormReferenceDiameter = new PsTableParameter("wormReferenceDiameter", Properties.Resources.IDS_WormPsTableParameter_WormReferenceDiameter, "d<<^1>>", false) { IsRequired = true, IsReferenceParameter = true };
		static public readonly PsTableParameter WormLead = new PsTableParameter("wormLead", Properties.Resources.IDS_WormPsTableParameter_WormLead, "p<<^z1>>", false) { IsRequired = true, IsReferenceParameter = true };
		/// <summary>
		/// WheelCenterDistance in the wheel group has the same key and symbol as this entry but is
		/// also marked required. Changing one does not affect the other, because they are distinct
		/// objects.
		/// </summary>
		static public readonly PsTableParameter CenterDistance = new PsTableParameter("centerDistance", Properties.Resources.IDS_WormPsTableParameter_CenterDistance, "a<<^w>>", false) {IsReferenceParameter = true };
		static public readonly PsTableParameter DiameterQuotient = new PsTableParameter("diameterQuotient", Properties.Resources.IDS_WormPsTableParameter_DiameterQuotient, "q", false) { IsReferenceParameter = true };
		static public readonly PsTableParameter WormToothDepth = new PsTableParameter("wormToothDepth", Properties.Resources.IDS_WormPsTableParameter_WormToothDepth, "h<<^1>>", false) { IsReferenceParameter = true };
		static public readonly PsTableParameter WheelConnectTeethNumber = new PsTableParameter("wheelConnectTeethNumberr", Properties.Resources.IDS_WormPsTableParameter_WheelConnectTeethNumber, "z<<^2>>", false) { IsReferenceParameter = true };
		static public readonly PsTableParameter WheelConnectDrawing = new PsTableParameter("wheelConnectDrawing", Properties.Resources.IDS_WormPsTableParameter_WheelConnectDrawing, "", false) { IsReferenceParameter = true };

		/// <summary>
		/// The wheel group starts here. WheelModule is a separate object from Module but has the
		/// same key, resource name and symbol. The key alone therefore does not tell the two apart;
		/// only the field reference does.
		/// </summary>
		static public readonly PsTableParameter WheelModule = new PsTableParameter("module", Properties.Resources.IDS_BevelPsTableParameter_OuterTransverseModule, "m", false) { IsRequired = true };
		static public readonly PsTableParameter WheelTeethNumber = new PsTableParameter("wheelTeethNumber", Properties.Resources.IDS_WormPsTableParameter_WheelTeethNumber, "z<<^2>>", false) { IsRequired = true };
		static public readonly PsTableParameter WheelAngleDirection = new PsTableParameter("wheelAngleDirection", Properties.Resources.IDS_WormPsTableParameter_WheelAngleDirection, "", false) { IsRequired = true };
		static public readonly PsTableParameter WormOffsetCoeff = new PsTableParameter("wormOffsetCoeff", Properties.Resources.IDS_WormPsTableParameter_WormOffsetCoeff, "", false) { IsRequired = true };
		static public readonly PsTableParameter SourceGenerationWorm = new PsTableParameter("sourceGenerationWorm", Properties.Resources.IDS_WormPsTableParameter_SourceGenerationWorm, "", false) { IsRequired = true };
		/// <summary>
		/// WheelPressureAxialAngle and WheelPressureNormalAngle reuse the worm keys and symbols
		/// exactly. The tooth depth, addendum and thickness coefficient entries below reuse the
		/// worm keys but carry their own symbols.
		/// </summary>
		static public readonly PsTableParameter WheelPressureAxialAngle = new PsTableParameter("pressureAxialAngle", Properties.Resources.IDS_WormPsTableParameter_PressureAxialAngle, "α<<^x>>", false) { IsRequired = true };
		static public readonly PsTableParameter WheelPressureNormalAngle = new PsTableParameter("pressureNormalAngle", Properties.Resources.IDS_WormPsTableParameter_PressureNormalAngle, "α<<^n>>", false) { IsRequired = true };
		static public readonly PsTableParameter WheelToothDepthCoeff = new PsTableParameter("toothDepthCoeff", Properties.Resources.IDS_WormPsTableParameter_ToothDepthCoeff, "h*<<^0>>", false) { IsRequired = true };
		static public readonly PsTableParameter WheelAddendumCoeff = new PsTableParameter("addendumCoeff", Properties.Resources.IDS_WormPsTableParameter_AddendumCoeff, "h*<<^a0>>", false) { IsRequired = true };
		static public readonly PsTableParameter WheelThicknessCoeff = new PsTableParameter("thicknessCoeff", Properties.Resources.IDS_WormPsTableParameter_ThicknessCoeff, "s*<<^0>>", false) { IsRequired = true };
		/// <summary>
		/// This entry's key differs from the worm group's curvatureCoeff, so it is not simply a
		/// wheel copy of that descriptor.
		/// </summary>
		static public readonly PsTableParameter WheelEdgeCurvatureCoeff = new PsTableParameter("edgeCurvatureCoeff", Properties.Resources.IDS_WormPsTableParameter_EdgeCurvatureCoeff, "ρ*<<^k0>>", false) { IsRequired = true };
		/// <summary>
		/// The display name comes from the worm accuracy-grade resource, so worm and wheel GOST
		/// grades show the same text. Only the key wheelAccuracyGradeGost distinguishes this entry.
		/// </summary>
		static public readonly PsTableParameter WheelAccuracyGradeGost = new PsTableParameter("wheelAccuracyGradeGost", Properties.Resources.IDS_WormPsTableParameter_WormAccuracyGrade_Gost, "", false) { IsRequired = true };
		static public readonly PsTableParameter WheelAccuracyGradeDin = new PsTableParameter("wormaccuracyGradeDin", Properties.Resources.IDS_WormPsTableParameter_WormAccuracyGrade_Din, "", false) { IsRequired = true };
		/// <summary>
		/// This is the only control entry in the wheel group that is also required. The
		/// WheelParameter_fPt2 entry after it sets only IsControlParameter.
		/// </summary>
		static public readonly PsTableParameter WheelReferenceTransverseToothThickness_sm2 = new PsTableParameter("WheelReferenceTransverseToothThickness", Properties.Resources.IDS_WormPsTableParameter_WheelReferenceTransverseToothThickness, "sm<<^2>>", false) { IsRequired = true, IsControlParameter = true };
		static public readonly PsTableParameter WheelParameter_fPt2 = new PsTableParameter("parameter_fPx", Properties.Resources.IDS_WormPsTableParameter_WheelParameter_fPt2, "f<<^Px>>", false) { IsControlParameter = true };
		/// <summary>
		/// All five wheel reference entries, from here through WormConnectDrawing, are also
		/// required. In the worm group, by contrast, only the first two reference entries are
		/// required.
		/// </summary>
		static public readonly PsTableParameter WheelCenterDistance = new PsTableParameter("centerDistance", Properties.Resources.IDS_WormPsTableParameter_CenterDistance, "a<<^w>>", false) { IsRequired = true, IsReferenceParameter = true };
		static public readonly PsTableParameter WheelReferenceDiameter = new PsTableParameter("wheelReferenceDiameter", Properties.Resources.IDS_WormPsTableParameter_WheelReferenceDiameter, "d<<^2>>", false) { IsRequired = true, IsReferenceParameter = true };
		static public readonly PsTableParameter WormConnectType = new PsTableParameter("wormConnectType", Properties.Resources.IDS_WormPsTableParameter_WormConnectType, "", false) { IsRequired = true, IsReferenceParameter = true };
		static public readonly PsTableParameter WormConnectTeethNumber = new PsTableParameter("wormConnectTeethNumber", Properties.Resources.IDS_WormPsTableParameter_WormConnectTeethNumber, "z<<^1>>", false) { IsRequired = true, IsReferenceParameter = true };
		static public readonly PsTableParameter WormConnectDrawing = new PsTableParameter("wormConnectDrawing", Properties.Resources.IDS_WormPsTableParameter_WormConnectDrawing, "", false) { IsRequired = true, IsReferenceParameter = true };

		/// <summary>
		/// These last two set only IsReferenceParameter, like the later worm reference entries.
		/// They stand apart from the wheel block above, whose reference entries are all required.
		/// </summary>
		static public readonly PsTableParameter TransversePitch = new PsTableParameter("transversePitch", Properties.Resources.IDS_WormPsTableParameter_TransversePitch, "p<<^t2>>", false) { IsReferenceParameter = true };
		static public readonly PsTableParameter OutsideAddendumWheel = new PsTableParameter("outsideAddendumWheel", Properties.Resources.IDS_WormPsTableParameter_OutsideAddendumWheel, "h<<^e2>>", false) { IsReferenceParameter = true };
	}
}
