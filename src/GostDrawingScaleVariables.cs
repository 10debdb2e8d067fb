/*
 * Supplies a hidden document variable whose expression reads a page's scale, keyed to one drawing
 * projection: the projection gives the document and the object id in the name, and the page gives
 * the display name in the expression.
 */
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class GostDrawingScaleVariables
    {
        private readonly SimpleDrawingProjection _projection;
        private readonly Page _page;

        public GostDrawingScaleVariables(SimpleDrawingProjection projection, Page page)
        {
            _projection = projection;
            _page = page;
        }

        public Variable GetProjectionScale()
        {
            var document = _projection.Document;
            var variableName = string.Format("TFGearPlugin_Scale_{0}", _projection.ObjectId);
            var variable = document.GetVariables().FirstOrDefault(current => current.Name == variableName);
            // A variable already in the document under this name is returned unchanged, so its
            // expression keeps the page name it was first built with.
            if (variable == null)
            {
                variable = new Variable(document, variableName, "getv(\"SCALE_" + _page.DisplayName + "\",0)")
                {
                    Hidden = true
                };
            }

            return variable;
        }
    }
}
