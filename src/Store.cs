using System;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using SelroLia.Dialogs;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Reflection;
using SelroLia.Reflection.Parameters;
using SelroLia.Gears.Plugin.Bevel;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// The numeric values 0, 1 and 2 follow declaration order, so inserting a member in the middle
	/// shifts the numbers of those after it.
	/// </summary>
	public enum MiddleCalculstionVariant
	{
		/// <summary>
		/// По заданному боковому зазору или смещению.
		/// </summary>
		MiddleOffset,

		/// <summary>
		/// По заданной толщине зуба.
		/// </summary>
		MiddleToothThickness,

		/// <summary>
		/// По заданному расстоянию между жестко зафиксированными торцами зубьев
		/// вдоль общей нормали.
		/// </summary>
		MiddleGeneralNormal,
	}

	/// <summary>
	/// The explicit values run opposite to the letters, from H = 1 to D = 5. The default value 0
	/// matches no named member.
	/// </summary>
	public enum PairingsTypeGost9178
	{
		H = 1,
		G = 2,
		F = 3,
		E = 4,
		D = 5,
	}

	/// <summary>
	/// Стандарт на прочность по модели «Червячная передача».
	/// </summary>
	public enum WormStrengthStandard
	{
		/// <summary>
		/// Стандарт ISO/TS.
		/// </summary>
		IsoTs14521,

		/// <summary>
		/// Стандарт DIN 3996.
		/// </summary>
		Din3996
	}

	enum WormAdditionalCalculation
	{
		None,
		DinStandardControll
	}

	/// <summary>
	/// Стандарт расчета по модели «Червячная передача».
	/// </summary>
	public enum WormCalcStandard
	{
		IsoTr10828,
		Gost19650,
		Din3975,
	}

	public enum WormStandardParametersType
	{
		Gost,
		Din
	}

	public enum WormDrawingTableType
	{
		/// <summary>
		/// По ГОСТ Р 50891-96.
		/// </summary>
		Gost,

		/// <summary>
		/// По стандарту ISO/TR 10828.
		/// </summary>
		Iso,

		Din,
	}

	public enum WormRatioInputType
	{
		/// <summary>
		/// По числу зубьев.
		/// </summary>
		TeethNumber,

		/// <summary>
		/// По передаточному отношению.
		/// </summary>
		Ratio
	}

	public enum WormPitchModuleInputType
	{
		/// <summary>
		/// По модулю.
		/// </summary>
		ByModule,

		/// <summary>
		/// По шагу.
		/// </summary>
		ByPitch
	}

	public enum WormPitchModuleType
	{
		/// <summary>
		/// Осевого/торцевого.
		/// </summary>
		AxialTransverse,

		/// <summary>
		/// Нормального.
		/// </summary>
		Normal
	}

	public enum WormPowerInputType
	{
		/// <summary>
		/// По червяку.
		/// </summary>
		ByWorm,

		ByWheel,
	}

	public enum WormWheelDerivatesCalcType
	{
		AnalyticalByStandard,

		Numerical,
	}

	public enum WormProfilesType
	{
		/// <summary>
		/// A (ZA).
		/// </summary>
		A,
		/// <summary>
		/// C.
		/// </summary>
		C,
		/// <summary>
		/// I (ZI).
		/// </summary>
		I,
		/// <summary>
		/// K (ZK).
		/// </summary>
		K,
		/// <summary>
		/// N (ZN).
		/// </summary>
		N
	}

	public enum WormProfilesTypeGost
	{
		/// <summary>
		/// A (ZA).
		/// </summary>
		ZA,
		/// <summary>
		/// I (ZI).
		/// </summary>
		ZI,
		/// <summary>
		/// K (ZK).
		/// </summary>
		ZK,
		/// <summary>
		/// N (ZN).
		/// </summary>
		ZN,
		/// <summary>
		/// T (ZT).
		/// </summary>
		ZT,
	}

	enum WormCurveTypeCalculation
	{
		Evol,
		Trochoid,
		EvolTrochoidEquation,
	}

	enum WormRelativeDiameterType
	{
		/// <summary>
		/// Через базовый диаметр dm [мм].
		/// </summary>
		ByReferenceDiameter_dm,

		/// <summary>
		/// Через начальный диаметр dw [мм].
		/// </summary>
		ByPitchDiameter_dw
	}

	public enum WormSideType
	{
		Left,
		Right
	}

	/// <summary>
	/// The members match WormWheelMaterialTypeByDIN3996 name for name and position for position, so
	/// equal names share the same number, but the two are distinct types.
	/// </summary>
	public enum WormWheelMaterialTypeByIso14521
	{
		/// <summary>
		/// Бронза.
		/// </summary>
		Bronze,

		/// <summary>
		/// Никельбронза GZ.
		/// </summary>
		NickelBronze_GZ,

		/// <summary>
		/// Никельбронза GC
		/// </summary>
		NickelBronze_GC,

		/// <summary>
		/// Алюминиевая бронза.
		/// </summary>
		AluminiumBronze,

		/// <summary>
		/// Высокопрочный чугун.
		/// </summary>
		SpheroidalGraphiteCastIron,

		/// <summary>
		/// Серый чугун.
		/// </summary>
		GreyCastIron
	}

	public enum WormWheelMaterialTypeByDIN3996
	{
		/// <summary>
		/// Бронза.
		/// </summary>
		Bronze,

		/// <summary>
		/// Никельбронза GZ.
		/// </summary>
		NickelBronze_GZ,

		/// <summary>
		/// Никельбронза GC
		/// </summary>
		NickelBronze_GC,

		/// <summary>
		/// Алюминиевая бронза.
		/// </summary>
		AluminiumBronze,

		/// <summary>
		/// Высокопрочный чугун.
		/// </summary>
		SpheroidalGraphiteCastIron,

		/// <summary>
		/// Серый чугун.
		/// </summary>
		GreyCastIron
	}

	public enum WormLubricationTypeByIso14521
	{
		SplashLubrication,
		SprayLubrication
	}

	public enum WormLubricationAdditiveTypeByIso14521
	{
		MineralOil,
		Polyalphaolefin,
		Polyglycol
	}

	public enum WormReferenceLubricationTypeByIso14521
	{
		DipLubrication,
		SprayLubrication
	}

	public enum WormBearingTypeByIso14521
	{
		Adjusted,
		LocatedNonLocated
	}

	public enum WormShearEnduranceLimitTypeByIso14521
	{
		Normal,
		Reduced
	}

	public enum WormDrivingTypeByIso14521
	{
		WormDrivingWheel,
		WheelDrivingWorm
	}

	public enum WormPermissibleWearTypeByIso14521
	{
		/// <summary>
		/// a.
		/// </summary>
		a,

		/// <summary>
		/// b.
		/// </summary>
		b,

		/// <summary>
		/// c.
		/// </summary>
		c,

		/// <summary>
		/// d.
		/// </summary>
		d
	}

	/// <summary>
	/// DinUpTo7 is 0 and the grades follow in order, so Din8 to Din12 equal the grade minus 7.
	/// Din10, for example, is 3.
	/// </summary>
	public enum WormAccordingAccuracyGradeDINByIso14521
	{
		/// <summary>
		/// Не ниже 7.
		/// </summary>
		DinUpTo7,

		/// <summary>
		/// 8.
		/// </summary>
		Din8,

		Din9,

		Din10,

		Din11,

		Din12
	}

	public enum WormIso14521Method
	{
		MethodC,
		MethodCAndB
	}

	public enum IsoMaterialsDeterminationType
	{
		ByMaterialBase,

		ByStandardTable
	}

	/// <summary>
	/// The numbers do not follow declaration order: h = 1, d = 2, c = 3, b = 4, a = 5, z = 6, y =
	/// 7, x = 8. Anything that stores the number depends on these exact assignments, and 0 is
	/// unnamed.
	/// </summary>
	public enum WormBacklashAccuracyTypeGost3675
	{
		b = 4,
		c = 3,
		d = 2,
		h = 1,
		x = 8,
		y = 7,
		z = 6,
		a = 5,
	}

	/// <summary>
	/// The numbers run from H = 1 to A = 6, and 0 matches no named member.
	/// </summary>
	public enum WormCouplingAccuracyTypeGost3675
	{
		H = 1,
		E = 2,
		D = 3,
		C = 4,
		B = 5,
		A = 6,
	}

	public enum WormDinStandardParametersDimensionType
	{
		/// <summary>
		/// Указание в роликах.
		/// </summary>
		Roll,

		/// <summary>
		/// Указание в размерах по хорде Sm.
		/// </summary>
		Chord
	}

	internal enum WormToothType
	{
		Worm,
		Wheel
	}

	internal enum ObjectsTypeAngle
	{
		Spurgears,
		Left,
		Right,
		LeftToRight,
		RightToLeft,
	}

	/// <summary>
	/// The names carry segment numbers 1 to 6, but the underlying values are 0 to 5.
	/// </summary>
	internal enum ToothContourSegment
	{
		RightTrochSegment1,
		RightEvolSegment2,
		TipSegment3,
		LeftEvolSegment4,
		LeftTrochSegment5,
		RootSegment6,
	}

	/// <summary>
	/// Определение способа задания режущего червяка протуберанцем.
	/// </summary>
	enum WormOffsetCalculationType
	{
		/// <summary>
		/// Задание исходного червяка через корректирующий.
		/// </summary>
		ByCorrectionWormCutter,

		/// <summary>
		/// Задание корректирующего червяка через исходный.
		/// </summary>
		BySourceWormCutter
	}

	/// <summary>
	/// Определение способа задания осевого смещения профилей червячного колеса.
	/// </summary>
	enum WormProfilesXoffsetType
	{
		ByStandard10828,

		ByDelta2,

		ByDeltaXDDependsYp,

		WithoutXDashD
	}

	enum RegenerationItem
	{
		RefreshAll
	}

	public enum PlanetaryGearShiftType
	{
		Automatic,

		Defined
	}

	/// <summary>
	/// Тип отображения колонок в отчетах.
	/// </summary>
	enum ReportColumnVisibility
	{
		Both,

		/// <summary>
		/// Только в колонке шестерни.
		/// </summary>
		Pinion,

		/// <summary>
		/// Только в колонке колеса.
		/// </summary>
		Gear
	}
}
