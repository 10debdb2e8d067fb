/*
 * Brings parameters read from older gear proxy versions into the current shape. Before V5,
 * contour-input values stored under old names are copied into default-var parameters and marked as
 * user values. Before V6, revolution parameters are re-based to revolutions per minute and
 * converted. A single old default parameter can also be moved into a unit-aware one.
 */
using SelroLia.Model.Model3D;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
	internal class CommonProxyObjectUpgradeUtils
	{
		public static void UpgradeContourInput(GearProxyVersion version, ProxyUpgradeArgs args, ContourInput contourInput)
		{
			// Files at V5 or newer already have the current layout, so nothing is read from them.
			if (version >= GearProxyVersion.V5)
				return;
			
			{
				DoubleUnitParameter parameter = args.GetByName<DoubleUnitParameter>("PressureAngle", contourInput);
				
				if (parameter != null)
				{
					contourInput.PressureAngle.Value = parameter.Value;
					// Setting UseValue to true keeps the migrated value from being replaced by a
					// default on Load.
					contourInput.PressureAngle.UseValue = true;
				}
			}
			
			{
				DoubleParameter parameter = args.GetByName<DoubleParameter>("RadialBacklashCoefficient", contourInput);
				
				if (parameter != null)
				{
					Initialize(contourInput.RadialBacklashCoefficient, parameter);
				}
			}
			
			{
				DoubleParameter parameter = args.GetByName<DoubleParameter>("BoundaryToothDepthCoefficient", contourInput);
				
				if (parameter != null)
				{
					Initialize(contourInput.BoundaryToothDepthCoefficient, parameter);
				}
			}
			
			{
				DoubleParameter parameter = args.GetByName<DoubleParameter>("FilletRadius", contourInput);
				
				if (parameter != null)
				{
					Initialize(contourInput.FilletRadius, parameter);
				}
			}
			
			{
				DoubleParameter parameter = args.GetByName<DoubleParameter>("HfCoefficient", contourInput);
				
				if (parameter != null)
				{
					Initialize(contourInput.HfCoefficient, parameter);
				}
			}
			
			void Initialize(DoubleDefaultVarParameter target, DoubleParameter source)
			{
				target.Value = source.Value;
				target.UseValue = true;
			}
		}

		public static void UpgradeRevolutions(GearProxyVersion version, ProxyUpgradeArgs args, DoubleUnitParameter revolutionsParam)
		{
			if (version < GearProxyVersion.V6)
			{
				// по умолчанию все значения помечались как обороты в минуту
				// конвертируем в градусы/с или в радианы/с, если вращение было в градусах или радианах, соответственно

				Unit revolutionsUnit = StandardUnits.AngularVelocity.RevolutionsPerMinute;
				Unit actualUnit = revolutionsParam.Unit;

				// The number and the old unit are both captured before BaseUnit and Unit are
				// reassigned, so both reflect the stored state.
				double val = revolutionsParam;
				revolutionsParam.BaseUnit = revolutionsUnit;
				Unit targetUnit;

				if (actualUnit == StandardUnits.Angle.Degree)
					targetUnit = StandardUnits.AngularVelocity.DegreePerSecond;
				else if (actualUnit == StandardUnits.Angle.Radian)
					targetUnit = StandardUnits.AngularVelocity.RadianPerSecond;
				else
					targetUnit = revolutionsUnit;

				// For example, a stored 60 with the degree unit becomes 60 rpm converted to
				// degrees per second, which is 360. Any unit other than degree or radian stays in
				// rpm.
				revolutionsParam.Value = revolutionsUnit.ConvertTo(targetUnit, val);
				revolutionsParam.Unit = targetUnit;
			}
		}
		
		internal static void UpgradeDoubleDefaultToUnit(ProxyUpgradeArgs args, object parent, DoubleDefaultUnitParameter newParameter, string name)
		{
			// If no old parameter of that name exists, newParameter keeps its current value and
			// flag.
			DoubleDefaultParameter oldParameter = args.GetByName<DoubleDefaultParameter>(name, parent);
			if (oldParameter != null)
			{
				newParameter.Set(oldParameter.Value);
				newParameter.UseValue = oldParameter.UseValue;
			}
		}
	}
}
