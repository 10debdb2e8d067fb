// Stand-in for the SelroLia CAD host API (not the real host): the base of the 2D projections of the 3D model.

using System.Collections.Generic;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// 2D проекция 3D модели на странице.
    /// </summary>
    public abstract class Projection : PageObject
    {
        protected Projection(Document document) : base(document)
        {
        }

        public override ObjectType GroupType => ObjectType.Projection;
    }
}
