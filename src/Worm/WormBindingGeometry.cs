/*
 * Derives worm and wheel placement data from two binding objects, each either a local coordinate
 * system or a referenced model face. GetInfo builds a GearInfo for each binding and turns its
 * geometry into two axes. When both bindings are set, it measures where each axis origin projects
 * onto the other axis and the distance between the axes, in document units. IsCorrect accepts the
 * result only when the worm's X axis and the wheel's Y axis are perpendicular and apart; the two
 * gears build these axes with swapped roles.
 */
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin.Worm
{
	/// <summary>
	/// Геометрия привязок в дополнение к  <see cref="GearConfigurationParametersStandard.TopoliBinding"/>
	/// С вычисленными полями
	/// <seealso cref="BaseElementBindingCalculation"/>
	/// </summary>
	internal class WormBindingGeometry : BaseElementBindingCalculation
	{
		private readonly Document _document;

		private ModelObject WormBinding => _firstBinding;
		private ModelObject WheelBinding => _secondBinding;

		internal enum BindingType { None, ByWorm, ByWheel, ByBoth }

		internal class Info
		{
			public BindingType BindingType { get; set; }
			/// <summary>
			/// Signed and in document units. These are filled only when both bindings resolve and
			/// the projections succeed; otherwise they stay 0.
			/// </summary>
			public double WheelCenterProjectedLength { get; set; }
			public double WormCenterProjectedLength { get; set; }
			public double CenterDistance { get; set; }

			public GearInfo Worm { get; set; }
			public GearInfo Wheel { get; set; }
		}

		internal class GearInfo
		{
			/// <summary>
			/// Центр окружности (не зубчатой поверхности). Т.е. - проецированная точка на ось. Единицы измерения - в системе координат документа.
			/// </summary>
			public ModelPoint3D FaceCircleCenter { get; set; }

			/// <summary>
			/// Середина ребра окружности (не зубчатой). Единицы измерения - в системе координат документа.
			/// </summary>
			public ModelPoint3D EdgeMiddlePoint { get; set; }

			/// <summary>
			/// Нормаль к плоскости поверхности (а не к зубчатой поверхности).
			/// </summary>
			public ModelDirection FaceNormal { get; set; }

			public LCS.GeometryData LcsData { get; set; }

			public Axis AxisX { get; set; }
			public Axis AxisY { get; set; }

			public double Diameter { get; set; }

			/// <summary>
			/// Only the face-based path sets these three values; a GearInfo built from an LCS
			/// leaves them null, so this is false for it.
			/// </summary>
			public bool HasTopolGeometry
				=> FaceCircleCenter != null && FaceCircleCenter.Valid &&
				   EdgeMiddlePoint != null && EdgeMiddlePoint.Valid &&
				   FaceNormal != null && FaceNormal.Valid;
		}

		public WormBindingGeometry(ModelObject wormBinding, ModelObject wheelBinding, Document document)
			: base(wormBinding, wheelBinding)
		{
			_document = document;
		}

		public WormBindingGeometry(WormGearPair gear, Document document)
			: base(gear.WormBinding.Value, gear.WheelBinding.Value)
		{
			_document = document;
		}

		/// <summary>
		/// Accepts when either gear's geometry could not be resolved. Otherwise it requires a zero
		/// dot product of the wheel Y and worm X directions, meaning perpendicular axes, and a
		/// nonzero centre distance.
		/// </summary>
		internal bool IsCorrect()
		{
			var info = GetInfo();

			if (info == null)
			{
				return false;
			}

			var wheel = info.Wheel;
			var worm = info.Worm;

			if (wheel == null || worm == null)
			{
				return true;
			}

			// CenterDistance stays 0 when a projection fails, and this check then rejects the
			// pair.
			return Utils.DoublesAreEqual(0, wheel.AxisY.Direction * worm.AxisX.Direction) &&
			       !Utils.DoublesAreEqual(0, info.CenterDistance);
		}

		internal Info GetInfo()
		{
			var result = new Info
			{
				Worm = GetWormTopolInfo(),
				Wheel = GetWheelTopolInfo(),
			};

			// The binding type depends only on which bindings are set, not on whether their
			// geometry resolved.
			if (WormBinding != null && WheelBinding != null)
			{
				result.BindingType = BindingType.ByBoth;

				if (result.Worm != null && result.Wheel != null)
				{
					var wormAxis = result.Worm.AxisX;
					var wheelAxis = result.Wheel.AxisY;

					// The wheel origin is projected onto the worm axis. Its distance from the worm
					// origin becomes negative when the projection lies against the axis direction,
					// e.g. 5 units behind gives -5.
					var wheelProjection = wormAxis.PointProjection(wheelAxis.Origin);
					if (wheelProjection != null)
					{
						result.WheelCenterProjectedLength = ConvertToDocUnits(wormAxis.Origin.Distance(wheelProjection));

						if ((wheelProjection - wormAxis.Origin) * wormAxis.Direction < 0)
						{
							result.WheelCenterProjectedLength *= -1;
						}

						// The same signed measure in the other direction, attempted only after the
						// wheel projection succeeded.
						var wormProjection = wheelAxis.PointProjection(wormAxis.Origin);

						if (wormProjection != null)
						{
							result.WormCenterProjectedLength = ConvertToDocUnits(wheelAxis.Origin.Distance(wormProjection));

							if ((wormProjection - wheelAxis.Origin) * wheelAxis.Direction < 0)
							{
								result.WormCenterProjectedLength *= -1;
							}
						}

						// Foot on the wheel axis of the point already on the worm axis; the
						// distance between the two is stored as the centre distance.
						var projection = wheelAxis.PointProjection(wheelProjection);

						if (projection != null)
						{
							result.CenterDistance = ConvertToDocUnits(projection.Distance(wheelProjection));
						}
					}
				}
			}
			else if (WormBinding != null)
			{
				result.BindingType = BindingType.ByWorm;
			}
			else if (WheelBinding != null)
			{
				result.BindingType = BindingType.ByWheel;
			}
			else
			{
				result.BindingType = BindingType.None;
			}

			return result;
		}

		private GearInfo GetWormTopolInfo()
		{
			var info = GetTopolInfo(WormBinding);

			if (info != null)
			{
				if (info.LcsData != null)
				{
					// An LCS supplies both axes directly.
					info.AxisX = new Axis(info.LcsData.AxisX);
					info.AxisY = new Axis(info.LcsData.AxisY);
				}
				else if (info.FaceNormal != null &&
					     info.FaceCircleCenter != null &&
					     info.EdgeMiddlePoint != null)
				{
					// Without an LCS, the worm X axis runs through the circle center against the
					// face normal. Y points from the edge middle point toward the center.
					info.AxisX = new Axis(info.FaceCircleCenter, new Direction(info.FaceNormal) * -1);
					info.AxisY = new Axis(info.FaceCircleCenter, (info.FaceCircleCenter - info.EdgeMiddlePoint).NormalizedVector());
				}
			}

			return info;
		}

		private GearInfo GetWheelTopolInfo()
		{
			var info = GetTopolInfo(WheelBinding);

			if (info != null)
			{
				if (info.LcsData != null)
				{
					info.AxisX = new Axis(info.LcsData.AxisX);
					info.AxisY = new Axis(info.LcsData.AxisY);
				}
				else if (info.FaceNormal != null &&
					     info.FaceCircleCenter != null &&
					     info.EdgeMiddlePoint != null)
				{
					// The wheel uses the same two directions with swapped roles: X is radial and Y
					// runs against the face normal.
					info.AxisX = new Axis(info.FaceCircleCenter, (info.FaceCircleCenter - info.EdgeMiddlePoint).NormalizedVector());
					info.AxisY = new Axis(info.FaceCircleCenter, new Direction(info.FaceNormal) * -1);
				}
			}

			return info;
		}

		private GearInfo GetTopolInfo(ModelObject modelObject)
		{
			if (modelObject is LCS lcs)
			{
				var info = new GearInfo
				{
					LcsData = lcs.Geometry
				};

				// Diameter is filled only when the LCS origin was picked on a model edge; a
				// non-circular edge gives radius 0 and so diameter 0.
				if ((lcs as PointsLCS)?.PointToOrigin?.Owner is TopolReference { Topol: ModelEdge edge })
				{
					info.Diameter = 2 * ConvertToDocUnits((edge.Geometry.Curve as ModelCircleCurve)?.Radius ?? 0);
				}

				return info;
			}

			if (modelObject is TopolReference { Topol: ModelFace modelFace })
			{
				ModelFace targetCircleFace = null;
				ModelEdge targetCircleEdge = null;

				switch (modelFace.Surface)
				{
					// A plane face supplies its own normal and its circular edge.
					case PlaneSurface _:
						targetCircleFace = modelFace;
						targetCircleEdge = SelroLiaUtils.GetPlaneSurfaceCircleEdge(modelFace);
						break;

					// A cylinder face contributes its first circular edge. The normal then comes
					// from the other face bounding that edge.
					case CylinderSurface _:
						targetCircleEdge = SelroLiaUtils.GetCylindricalSurfaceCircleEdges(modelFace).FirstOrDefault();
						targetCircleFace = targetCircleEdge?.Faces.OfType<ModelFace>().FirstOrDefault(face => face != modelFace);
						break;
				}

				var dir = targetCircleFace?.Geometry?.Direction;

				// Any other surface type leaves both targets null and ends here with null.
				if (dir == null || targetCircleEdge?.Geometry == null)
				{
					return null;
				}

				var center = targetCircleEdge.Geometry.CurvePoint;
				var middlePoint = targetCircleEdge.Geometry.MiddlePoint;

				if (center?.Valid != true || middlePoint?.Valid != true)
				{
					return null;
				}

				var radius = ConvertToDocUnits((targetCircleEdge.Geometry.Curve as ModelCircleCurve)?.Radius ?? 0);

				return new GearInfo
				{
					FaceCircleCenter = center,
					EdgeMiddlePoint = middlePoint,
					FaceNormal = dir,
					Diameter = 2 * radius
				};
			}

			// Objects that are neither an LCS nor a face reference yield no GearInfo, which
			// IsCorrect then accepts.
			return null;
		}

		private double ConvertToDocUnits(double value) => SelroLiaUtils.ConvertToDocUnits(_document, value);
	}
}
