// Stand-in for the SelroLia CAD host API (not the real host): a material of the material library.
// The library is a small table of common gear materials: modulus of elasticity in MPa (N/mm2), Poisson ratio,
// density in kg/m3 (the units the plug-in's callers put straight into its strength calculations). Steels: handbook
// values; cast irons: the values of the elasticity factor table of ISO 6336-2 (E 173000 and 126000 N/mm2, nu 0.3).

using System;
using System.Collections.Generic;
using System.Linq;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Материал библиотеки материалов.
    /// </summary>
    public class Material
    {
        private static readonly List<Material> Library = new List<Material>
        {
            Create("Сталь 45", 200000, 0.3, 7826),
            Create("Сталь 40Х", 214000, 0.3, 7820),
            Create("Сталь 18ХГТ", 211000, 0.3, 7800),
            Create("Чугун ВЧ 50", 173000, 0.3, 7200),
            Create("Чугун СЧ 20", 126000, 0.3, 7100)
        };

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
            /// Модуль упругости, МПа.
            /// </summary>
            public double Elasticity { get; set; }

            /// <summary>
            /// Коэффициент Пуассона.
            /// </summary>
            public double Puasson { get; set; }

            /// <summary>
            /// Плотность, кг/м3.
            /// </summary>
            public double Density { get; set; }
        }

        /// <summary>
        /// Находит материал в библиотеке материалов (<c>null</c>, если его там нет).
        /// </summary>
        public static Material GetFromLibrary(Document document, string name) => Library.FirstOrDefault(material => material.Name == name);

        private static Material Create(string name, double elasticity, double puasson, double density)
        {
            var material = new Material(name);
            material.Parameters.Elasticity = elasticity;
            material.Parameters.Puasson = puasson;
            material.Parameters.Density = density;
            return material;
        }
    }
}
