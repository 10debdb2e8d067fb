using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Dialogs;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
	using BaseDirection = SelroLia.Model.Model3D.Geometry.BaseDirection;
	using BasePoint3D = SelroLia.Model.Model3D.Geometry.BasePoint3D;
	using ModelPoint3D = SelroLia.Model.Model3D.Geometry.ModelPoint3D;
	using Point3D = SelroLia.Model.Model3D.Geometry.Point3D;

	internal static class SelroLiaUtils
	{
		/// <summary>
		/// Скрывает модельный объект (устанавливает у него атрибут Hidden = 1).
		/// </summary>
		/// <param name="modelObject">Модельный объект.</param>
		public static void HideModelObject(ModelObject modelObject)
		{
			// A null object is ignored, so callers need not check first.
			modelObject?.GetAttributes().SetIntAttribute("Hidden", 1, false);
		}

		/// <summary>
		/// Проверяет, скрыт ли модельный объет (проверяет наличие и значение атрибута Hidden).
		/// </summary>
		/// <param name="modelObject">Модельный объект.</param>
		/// <returns>Скрыт ли элемент.</returns>
		public static bool IsHidden(ModelObject modelObject)
		{
			var attributes = modelObject.GetAttributes();
			// The attribute is read only when present. Any value other than 1, or no attribute,
			// counts as visible. modelObject must not be null here, unlike in HideModelObject and
			// ShowModelObject.
			return attributes.HaveAttribute("Hidden") && attributes.GetIntAttribute("Hidden") == 1;
		}

		/// <summary>
		/// Показывает модельный объект (удаляет у него атрибут Hidden).
		/// </summary>
		/// <param name="modelObject">Модельный объект.</param>
		public static void ShowModelObject(ModelObject modelObject)
		{
			// Deleting the attribute instead of setting it to 0 is enough, because IsHidden treats
			// a missing attribute as visible.
			modelObject?.GetAttributes().DeleteAttribute("Hidden", false);
		}

		/// <summary>
		/// Вычисляет расстояние между двумя объектами, параллельными друг другу.
		/// </summary>
		/// <param name="pinionBinding">Поверхность, точка, или объект, с которыми нужно вычислить расстояние (параллельный участок шестерни).</param>
		/// <param name="gearingBinding">Поверхность, точка, или объект, с которыми нужно вычислить расстояние (параллельный участок колеса).</param>
		/// <param name="units">Единицы измерения.</param>
		/// <returns>Расстояние между объектами.</returns>
		internal static double CalcDistanceByYParallel(Object3D pinionBinding, Object3D gearingBinding, Unit units)
		{
			// Получение плоскости.
			ModelPlane GetPlane(Object3D object3d)
			{
				// An LCS gives its XZ plane, whose normal is the Y axis that GetNormal returns for
				// an LCS.
				if (object3d is LCS lcs)
				{
					return lcs.Geometry.PlaneXZ;
				}

				if (object3d is TopolReference topolReference)
				{
					if (topolReference.Topol is ModelFace face)
					{
						switch (face.Surface)
						{
							case PlaneSurface _:
							{
								// A planar face uses the plane of its largest circle edge, or its
								// only edge. A cylinder uses the plane of the first of its end
								// circles.
								var circleEdge = GetPlaneSurfaceCircleEdge(face);
								return circleEdge?.Geometry?.Plane;
							}
							case CylinderSurface _:
							{
								var circleEdge = GetCylindricalSurfaceCircleEdges(face).FirstOrDefault();
								return circleEdge?.Geometry?.Plane;
							}
						}
					}
				}

				// Any other object gives null, so the caller falls through to the next binding.
				return null;
			}

			// нахождение расстояния между узлами.
			if (pinionBinding is Node3D && gearingBinding is Node3D)
			{
				// Y is zeroed on both points, so only the XZ offset counts. For example, (0, 5, 0)
				// and (3, -2, 4) are 5 apart.
				var point1 = new Point3D(GetPosition(pinionBinding)) { Y = 0 };
				var point2 = new Point3D(GetPosition(gearingBinding)) { Y = 0 };
				// Model positions are in meters, so the result is converted to the requested
				// units.
				return Unit.Convert(StandardUnits.Length.Meter, units, point1.Distance(point2));
			}

			// поиск нормали к первой поверхности.
			var plane1 = GetPlane(pinionBinding);
			if (plane1 != null)
			{
				// Projecting the other position onto the pinion plane drops the offset along the
				// plane normal. What remains is the in-plane distance to the pinion position.
				var point2 = GetPosition(gearingBinding);
				var projectionPoint = plane1.PointProjection(point2);
				return Unit.Convert(StandardUnits.Length.Meter, units, projectionPoint.Distance(GetPosition(pinionBinding)));
			}

			// поиск нормали к второй поверхности.
			var plane2 = GetPlane(gearingBinding);
			if (plane2 != null)
			{
				var point1 = GetPosition(pinionBinding);
				var projectionPoint = plane2.PointProjection(point1);
				return Unit.Convert(StandardUnits.Length.Meter, units, projectionPoint.Distance(GetPosition(gearingBinding)));
			}

			// 0 also stands for "could not be computed", so it cannot be told apart from a real
			// zero distance.
			return 0;
		}

		/// <summary>
		/// Получает перечень объектов, которые будут отображены при нажатии на значок выбора.
		/// </summary>
		/// <param name="gearPair">Редуктор, для которого определяются объекты.</param>
		/// <returns>Перечень объектов, которые будут отображены при нажатии на значок выбора.</returns>
		internal static IEnumerable<ModelObject> GetSelectObjects(GearPair gearPair)
		{
			// A null pair, null parameters or any other build type gives an empty sequence.
			switch (gearPair?.Parameters?.BuildType3D)
			{
				case BuildType3D.PinionAndGear:
				{
					return new[] { GetSelectObject(gearPair.Gear.Value), GetSelectObject(gearPair.Pinion.Value) };
				}

				case BuildType3D.Pinion:
				{
					return new[] { GetSelectObject(gearPair.Pinion.Value) };
				}
				case BuildType3D.Gear:
				{
					return new[] { GetSelectObject(gearPair.Gear.Value) };
				}
			}

			return Enumerable.Empty<ModelObject>();
		}

		/// <summary>
		/// Получает объект, который будет отображен при нажатии на значок выбора.
		/// </summary>
		/// <param name="operation">Параметр, для которого определяется объект.</param>
		/// <returns>Объект, который будет отображен при нажатии на значок выбора.</returns>
		internal static ModelObject GetSelectObject(Operation operation)
		{
			// Nested operations resolve to their top-level operation, which is what gets marked.
			return operation.TopLevel ? operation : operation.TopOperation;
		}

		/// <summary>
		/// Возвращает нормаль к поверхностям LCS, PlaneSurface и CylinderSurface.
		/// </summary>
		/// <param name="obj">Объект, у которого нужно получить нормаль.</param>
		/// <returns>Нормаль к переданным объетам.</returns>
		internal static ModelDirection GetNormal(Object3D obj)
		{
			switch (obj)
			{
				case LCS lcs:
				{
					// The Y axis matches the XZ plane that CalcDistanceByYParallel uses for an
					// LCS.
					return lcs.Geometry.DirectionY;
				}

				case TopolReference topolReference when topolReference.Topol is ModelFace face:
				{
					switch (face.Surface)
					{
						case PlaneSurface _:
						{
							return face.Geometry.Direction;
						}
						case CylinderSurface _:
						{
							// The direction of a circle edge that is colinear with the face axis
							// serves as the cylinder axis. The result is null if the face has no
							// such edge.
							var circleEdge = GetCylindricalSurfaceCircleEdges(face).FirstOrDefault();
							return circleEdge?.Geometry?.Direction;
						}
					}

					break;
				}
			}

			return null;
		}

		/// <summary>
		/// Возвращает глубину цилиндрической поверхности.
		/// </summary>
		/// <param name="modelFace">Объект модели.</param>
		/// <param name="units">Единицы измерения.</param>
		/// <param name="distance">Глубина цилиндра.</param>
		/// <returns>True, если удалось вычислить глубину цилиндра.</returns>
		internal static bool TryGetCylinderFaceDepth(ModelFace modelFace, Unit units, out double distance)
		{
			if (modelFace?.Surface is CylinderSurface)
			{
				var shaftCircles = GetCylindricalSurfaceCircleEdges(modelFace).ToList();
				// Fewer than two end circles means no depth, so -1 is returned together with
				// false.
				if (shaftCircles.Count < 2)
				{
					distance = -1;
					return false;
				}

				// These are the two extreme circles, since GetCylindricalSurfaceCircleEdges keeps
				// only the outermost pair when it finds more than two.
				var point0 = shaftCircles[0].Geometry.CurvePoint;
				var point1 = shaftCircles[1].Geometry.CurvePoint;
				distance = Unit.Convert(StandardUnits.Length.Meter, units, point0.Distance(point1));
				return true;
			}

			distance = -1;
			return false;
		}

		/// <summary>
		/// Используется для получения позиции точки.
		/// </summary>
		/// <param name="value">Точка.</param>
		/// <returns>Позиция точки (узла, результата операции TopolReference, кординатных осей LCS).</returns>
		internal static ModelPoint3D GetPosition(Object3D value)
		{
			switch (value)
			{
				case Node3D node3D:
					return node3D.Geometry.Point;
				case TopolReference topolReference when topolReference.Topol is ModelFace modelFace:
					switch (modelFace.Surface)
					{
						case PlaneSurface _:
							// A planar face is located by its largest circle. A cylinder is
							// located by the first of its end circles.
							return GetPlaneSurfaceCircleEdge(modelFace)?.Geometry?.CurvePoint;
						case CylinderSurface _:
							return GetCylindricalSurfaceCircleEdges(modelFace).FirstOrDefault()?.Geometry?.CurvePoint;
					}

					return null;
				case LCS lcs:
					return lcs?.Geometry.Origin;
			}

			return null;
		}

		/// <summary>
		/// Возвращает окружности, которые были получены при создании цилиндра.
		/// </summary>
		/// <param name="face">Результат работы операции TopolReference.</param>
		/// <returns>Окружности цилиндра.</returns>
		internal static IEnumerable<ModelEdge> GetCylindricalSurfaceCircleEdges(ModelFace face)
		{
			if (face.Surface is CylinderSurface)
			{
				// Направление оси цилиндра
				var shaftDirection = face.Geometry.Direction;

				// Список окружностей, у которых направление оси линии совпадает с осью цилиндра.
				var list = face.Edges.OfType<ModelEdge>()
					.Where(currentEdge =>
					{
						// Only edges with a curve point and a direction colinear with the axis
						// count. This keeps the circular edges and drops the seam lines.
						if (currentEdge.Geometry?.CurvePoint != null)
						{
							var direction = currentEdge.Geometry?.Direction;
							if (direction != null)
							{
								return shaftDirection.Colinear(direction);
							}
						}

						return false;
					}).ToList();
				// With more than two candidates, they are ordered by signed distance from the
				// first edge's plane, and the two extremes are kept as the end circles. Two or
				// fewer are returned unsorted and may be empty.
				if (list.Count() > 2)
				{
					// Берем базу
					var firstEdge = list.First();
					var referencePlane = firstEdge.Geometry.Plane;
					var referenceNormal = firstEdge.Geometry.Direction;

					// формируем пары <значение float, элемент Edge>
					var selectResult = list.Select(edge => new Tuple<double, ModelEdge>(GetSignedDistance(referencePlane, referenceNormal, edge), edge))
						.OrderBy(tuple => tuple.Item1)
						.ToList();

					return new List<ModelEdge> { selectResult.First().Item2, selectResult.Last().Item2 };
				}

				return list;
			}

			return Enumerable.Empty<ModelEdge>();
		}

		/// <summary>
		/// Возвращает окружность из PlaneSurface.
		/// </summary>
		/// <param name="face">Результат работы операции TopolReference.</param>
		/// <returns>Окружность из PlaneSurface.</returns>
		internal static ModelEdge GetPlaneSurfaceCircleEdge(ModelFace face)
		{
			ModelEdge result = null;
			if (face.Surface is PlaneSurface)
			{
				var edges = face.Edges.OfType<ModelEdge>().ToList();
				// A single edge is returned even if it is not a circle.
				if (edges.Count() == 1)
				{
					result = edges.First();
				}
				else
				{
					// Сортируем по убыванию.
					var selectResult = edges.Where(edge => edge?.Geometry?.Curve is ModelCircleCurve)
						.Select(edge => new Tuple<double, ModelEdge>((edge.Geometry.Curve as ModelCircleCurve).Radius, edge))
						.OrderByDescending(tuple => tuple.Item1)
						.ToList();
					// With several edges, the largest-radius circle wins, so the outer contour of
					// an annular face is chosen. The result is null if there is no circle edge.
					result = selectResult.FirstOrDefault()?.Item2;
				}
			}

			return result;
		}

		/// <summary>
		/// Возвращает компактный контрол, состоящий из набора переданных контролов..
		/// </summary>
		/// <param name="controls">Набор контролов.</param>
		/// <returns>Компактный контрол.</returns>
		internal static GridControl GetCompactHorizontalGridControl(params BaseControl[] controls)
		{
			int count = controls.Length;
			// One extra column is added after the controls. It stays empty and gets width ratio
			// -1, while the control columns use auto width.
			var compactVectorControl = new GridControl { RowCount = 1, ColumnCount = count + 1 };

			for (int i = 0; i < count; i++)
			{
				compactVectorControl.SetControl(0, i, controls[i]);
				compactVectorControl.SetAutoWidth(i);
			}

			compactVectorControl.WidthRatios[count] = -1;
			return compactVectorControl;
		}

		/// <summary>
		/// Вычисляет расстояние между плоскостью и ребром.
		/// </summary>
		/// <param name="plane">Плоскость, до которой нужно вычислить расстояние.</param>
		/// <param name="normal">Нормаль на которой нужно вычислить расстояние.</param>
		/// <param name="edge">Ребро, до которого нужно вычислить расстояние.</param>
		/// <returns>Расстояние между плоскостью и ребром.</returns>
		internal static double GetSignedDistance(ModelPlane plane, ModelDirection normal, ModelEdge edge)
		{
		    // The sign is negative when the point lies on the normal side of the plane. With plane
		    // z = 0 and normal +Z, a point at z = 2 gives -2 and a point at z = -3 gives 3.
		    var point = edge.Geometry.CurvePoint;
		    var projVertexPoint = plane.PointProjection(point);
		    var dist = projVertexPoint.Distance(point);
		    if ((BaseDirection)((BaseDirection)((BasePoint3D)point - (BasePoint3D)projVertexPoint)).NormalizedVector() == (BaseDirection)((BaseDirection)normal).NormalizedVector())
		        dist *= -1;

		    return dist;
		}
	}
}
