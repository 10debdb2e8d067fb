using System.Xml.Serialization;
using SelroLia.UI;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Параметры пары боковых поверхностей фаски зуба.
    /// </summary>
    class ChamferToothSideParameters
    {
        /// <summary>
        /// Получить или задать, являются ли поверхности симметричными.
        /// </summary>
        public bool IsSymmetrical { get; set; } = true;

        /// <summary>
        /// Получить или задать значения прямолинейной фаски вершины или впадины зуба, являющихся ее ответвлением возвышения (формирования прямоугольной выемки).
        /// </summary>
        public ChamferToothParameters Parameters { get; set; } = new ChamferToothParameters();

        /// <summary>
        /// Скопировать значения из другого объекта.
        /// </summary>
        /// <param name="other">Объект, из которого будут сохранены свойства.</param>
        public void Assign(ChamferToothSideParameters other)
        {
            // Values are copied into the existing Parameters object, so the reference held here is
            // not replaced.
            Parameters.Assign(other.Parameters);
            IsSymmetrical = other.IsSymmetrical;
        }
    }
}
