/*
 * Returns the document's 3D object group named by the gearing-elements resource string, creating a
 * group with that name when none exists, so every gear fragment goes into one group.
 */
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Model3D;

using dr = SelroLia.Gears.Plugin.Properties.Resources;

namespace SelroLia.Gears.Plugin
{
    class BuildingElementsGroupHandler
    {
        Document _document;

        public BuildingElementsGroupHandler(Document document)
        {
            _document = document;
        }

        public Model3DObjectGroup CreateGet()
        {
            return Document3D.GetModel3DObjectGroups(_document)
                .FirstOrDefault(g => g.Name == dr.IDS_GearingElementsGroupName) ??
                new Model3DObjectGroup(_document, dr.IDS_GearingElementsGroupName, (ObjectType)214);
        }
    }
}
