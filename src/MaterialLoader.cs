/*
 * Fills the elastic modulus and Poisson ratio of a gear pair's pinion and gear materials from a
 * document's material library, looking each material up by name; the pinion is loaded first, then
 * the gear.
 */
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    /// <summary>
    /// Загрузчик материалов из библиотек
    /// </summary>
    class MaterialLoader
    {
        private readonly Document _document;

        public MaterialLoader(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// Перезагрузить материалы из библиотек
        /// </summary>
        public void ReloadMaterialParameters(GearPair gearPair)
        {
            LoadMaterial(_document, gearPair.Parameters.OperatingCharacteristics.PinionMaterial);
            LoadMaterial(_document, gearPair.Parameters.OperatingCharacteristics.GearMaterial);
        }

        /// <summary>
        /// Попытаться подгрузить из библиотеки подробные параметры материала 
        /// </summary>
        /// <param name="document"></param>
        /// <param name="gearMaterial"></param>
        private void LoadMaterial(Document document, GearMaterial gearMaterial)
        {
            // Null or empty names are skipped, and a name the library does not resolve leaves the
            // existing values as they are.
            if (!string.IsNullOrEmpty(gearMaterial.Name))
            {
                var material = Material.GetFromLibrary(document, gearMaterial.Name);
                if (material != null)
                {
                    gearMaterial.ElasticModulus = material.Parameters.Elasticity;
                    gearMaterial.PoissonRatio = material.Parameters.Puasson;
                }
            }
        }
    }
}
