/*
 * An equality comparer for ModelContour that defers to the contour's own Equals and GetHashCode,
 * so collections use exactly that notion of equality.
 */
using System;
using System.Collections.Generic;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
    class ModelContourComparer : IEqualityComparer<SelroLia.Model.Model3D.Geometry.ModelContour>
    {
        public bool Equals(ModelContour x, ModelContour y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(ModelContour obj)
        {
            return obj.GetHashCode();
        }
    }
}
