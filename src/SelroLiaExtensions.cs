using System.Linq;
using SelroLia.Command;
using SelroLia.Dialogs;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Содержит методы расширения для функций <c>SelroLia.Model</c> и <c>SelroLia.Command</c>.
	/// </summary>
	internal static class SelroLiaExtensions
	{
		/// <summary>
		/// The threshold is the dot product of unit directions. A value of 0.999 allows about 2.56
		/// degrees between a ray and the way to the point.
		/// </summary>
		private const double Precision = 0.999;
		private const int PageForScaleParentType = 6599;

		/// <summary>
		/// Добавляет вкладку в окно <see cref="PropertiesWindow"/>.
		/// </summary>
		/// <param name="window"></param>
		/// <param name="id">Идентификатор вкладки.</param>
		/// <param name="control">Контрол, добавляемый на вкладку.</param>
		/// <param name="title">Заголовок вкладки.</param>
		/// <param name="hasFloatingWindow"></param>
		public static void AppendTab(
			this PropertiesWindow window,
			string id,
			BaseControl control,
			string title,
			bool hasFloatingWindow = false)
		{
			ControlsWindowForm tab = new ControlsWindowForm(id)
			{
				Caption = title,
				SupportsFloatingWindow = hasFloatingWindow
			};

			tab.Controls.Add(control);

			window.AppendBaseForm(tab);
		}

		/// <summary>
		/// Добавляет вкладку в окно <see cref="ModalDialog"/>.
		/// </summary>
		/// <param name="dialog"></param>
		/// <param name="control">Контрол, добавляемый на вкладку.</param>
		/// <param name="tabName">Имя вкладки.</param>
		public static void AppendTab(this ModalDialog dialog, BaseControl control, string tabName)
		{
			ControlsWindowForm tab = new ControlsWindowForm
			{
				Caption = tabName
			};

			tab.Controls.Add(control);

			dialog.Pages.Add(new ModalDialogPage(tab));
		}

		/// <summary>
		/// Coordinates are compared one by one with the tolerance in Utils.DoublesAreEqual, not
		/// exactly.
		/// </summary>
		public static bool Equal(this BasePoint3D p1, BasePoint3D p2) =>
			Utils.DoublesAreEqual(p1.X, p2.X) && Utils.DoublesAreEqual(p1.Y, p2.Y) &&
			Utils.DoublesAreEqual(p1.Z, p2.Z);

		/// <summary>
		/// Рассчитывает точку пересечения двух лучей. Лучи через точку пересечения должны быть направлены в противоположные стороны.
		/// Важен и порядок задания лучей в функции.
		/// </summary>
		/// <param name="first">Первый луч.</param>
		/// <param name="second">Второй луч.</param>
		/// <returns>Найденные координаты точки или <c>null</c>, если луча не имеют пересечения.</returns>
		public static Point3D RayIntersection(this Axis first, Axis second)
		{
			// Either ray being null yields null, not an exception.
			if (first == null || second == null)
			{
				return null;
			}

			Point3D intersection = first.LineIntersection(second);
			if (intersection != null)
			{
				// A point at an origin is accepted first, because the vector from that origin to
				// the point is zero and has no direction to normalize.
				if (intersection.Equal(first.Origin) || intersection.Equal(second.Origin))
				{
					return intersection;
				}

				Direction firstOnIntersection = (intersection - first.Origin).NormalizedVector();
				Direction secondOnIntersection = (intersection - second.Origin).NormalizedVector();
				// The point must lie ahead of both origins along each ray's own direction. A point
				// behind either origin gives null.
				if (firstOnIntersection * first.Direction > Precision && secondOnIntersection * second.Direction > Precision)
				{
					return intersection;
				}
			}

			return null;
		}

		/// <summary>
		/// Получает безопасную для получения масштаба страницу чертежа по вьюпортам проекции.
		/// </summary>
		/// <param name="projection"></param>
		/// <returns>
		/// Страница, которую можно безопасно воспринимать как страницу весового объекта проекции, т.е. и обработать через
		/// свойство <see cref="PageObject.Scale"/>.
		/// </returns>
		/// <remarks>
		/// Проекция в плагинах является типом SubObject, который наследуется от типа NormalSubObject, в этом классе вызов свойства
		/// <see cref="PageObject.Page"/> всегда возвращает страницу тех объектов, родителем которых проекция является.
		/// Что при добавлении проекции в окружность вида приводит к неверному масштабу.
		/// </remarks>
		public static Page GetDrawingViewPage(this Projection projection)
		{
			// Получаем всех родителей проекции
			var parents = projection.Parents.Where(parent => parent.Object is Page);
			// Only parents that are pages count. A parent of type PageForScaleParentType is
			// preferred, otherwise the first page parent is used.
			if (parents.Any())
			{
				// Ищем родителя с ожидаемым типом родителя
				var parentForScale = parents.FirstOrDefault(parent => parent.Type == PageForScaleParentType);

				// Если родителя с ожидаемым типом не нашлось, берем первого из всех
				return parentForScale is null ? parents.First().Object as Page : parentForScale.Object as Page;
			}

			// projection.Page is used only when no parent is a page.
			return projection.Page;
		}

		/// <summary>
		/// Ищет объект с нужным атрибутом
		/// </summary>
		/// <param name="document"></param>
		/// <param name="attribute"></param>
		/// <typeparam name="T">Тип искомого объекта</typeparam>
		/// <returns></returns>
		public static T GetObjectByAttribute<T>(this Document document, string attribute) where T : ModelObject
			=> document?.GetObjects().FirstOrDefault(obj =>
				obj is T && obj.GetAttributes().HaveAttribute(attribute)) as T;
	}
}
