// Stand-in for the SelroLia CAD host API (not the real host): a material of the material library.

using System.Collections.Generic;
using System.Linq;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Материал библиотеки материалов.
    /// </summary>
    public class Material
    {
        private static readonly List<Material> Library = new List<Material>();

        public Material(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Физические параметры материала.
        /// </summary>
        public MaterialParameters Parameters { get; } = new MaterialParameters();

        /// <summary>
        /// Физические параметры материала.
        /// </summary>
        public class MaterialParameters
        {
            /// <summary>
            /// Модуль упругости.
            /// </summary>
            public double Elasticity { get; set; }

            /// <summary>
            /// Коэффициент Пуассона.
            /// </summary>
            public double Puasson { get; set; }

            /// <summary>
            /// Плотность.
            /// </summary>
            public double Density { get; set; }
        }

        /// <summary>
        /// Находит материал в библиотеке материалов (<c>null</c>, если его там нет).
        /// </summary>
        public static Material GetFromLibrary(Document document, string name) => Library.FirstOrDefault(material => material.Name == name);

        /// <summary>
        /// Добавляет материал в библиотеку материалов (заменяет материал с тем же именем).
        /// </summary>
        public static void AddToLibrary(Material material)
        {
            Library.RemoveAll(m => m.Name == material.Name);
            Library.Add(material);
        }
    }
}
