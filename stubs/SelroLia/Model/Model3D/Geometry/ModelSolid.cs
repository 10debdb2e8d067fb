// Stand-in for the SelroLia CAD host API (not the real host): the bodies of a 3D object.

using System.Collections.Generic;

namespace SelroLia.Model.Model3D.Geometry
{
    /// <summary>
    /// Тела 3D объекта.
    /// </summary>
    public class ModelSolid : List<ModelBody>
    {
        /// <summary>
        /// Есть хотя бы одно тело.
        /// </summary>
        public bool Valid => Count > 0;
    }
}
