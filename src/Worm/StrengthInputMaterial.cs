/*
 * Holds the worm material and surface inputs and fills in the worm's density, elastic modulus and
 * Poisson ratio. LoadMaterialParams looks the material up by name in the document's library and
 * copies its parameters. When the name is set but the lookup returns null, only values that are
 * still zero get fallbacks.
 */
using SelroLia.Gears.Plugin.Bevel;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin.Worm
{
    public class StrengthInputMaterial
    {
        public WormMaterial WormMaterialObject { get; set; } = new WormMaterial();
        public DoubleParameter WormFlanksRoughness_Rz1 { get; set; } = new DoubleParameter(3.2);
        public bool CustomFlanksRoughness_Rz1 { get; set; }
        public WormWheelMaterialTypeByIso14521 WormWheelMaterialType { get; set; }
        public WormWheelMaterialTypeByDIN3996 WormWheelMaterialTypeDin { get; set; }

        internal void Assign(StrengthInputMaterial other)
        {
            WormMaterialObject.Assign(other.WormMaterialObject);
            WormWheelMaterialType = other.WormWheelMaterialType;
            WormWheelMaterialTypeDin = other.WormWheelMaterialTypeDin;
            CustomFlanksRoughness_Rz1 = other.CustomFlanksRoughness_Rz1;
        }

        internal void LoadMaterialParams(Document document)
        {
            LoadMaterial(document, WormMaterialObject);
        }

        private void LoadMaterial(Document document, WormMaterial wormMaterial)
        {
            // A null or empty name skips the update entirely, leaving all three values as they
            // are, zeros included.
            if (!string.IsNullOrEmpty(wormMaterial.Name))
            {
                Material material = Material.GetFromLibrary(document, wormMaterial.Name);
                // A library match overwrites all three values, even non-zero ones, and returns
                // before the fallback step.
                if (!(material is null))
                {
                    wormMaterial.Density = material.Parameters.Density;
                    wormMaterial.ElasticModulus = material.Parameters.Elasticity;
                    wormMaterial.PoissonRatio = material.Parameters.Puasson;
                    return;
                }

                // Each fallback applies on its own. For example, Density 0, ElasticModulus 205000
                // and PoissonRatio 0 end up as 7800, 205000 and 0.3.
                if (Utils.DoublesAreEqual(wormMaterial.Density, 0))
                    wormMaterial.Density = 7800;
                if (Utils.DoublesAreEqual(wormMaterial.ElasticModulus, 0))
                    wormMaterial.ElasticModulus = 210000;
                if (Utils.DoublesAreEqual(wormMaterial.PoissonRatio, 0))
                    wormMaterial.PoissonRatio = 0.3;
            }
        }
    }
}
