/*
 * Specializes AssemblyChanger by restyling what the base class creates. The base still builds the
 * 2D elements. This class only changes the look of the construction lines and the three diameter
 * circles after the base has returned them. Change ignores its operation argument and rebuilds the
 * 2D model from the document, gear pair and fragment paths that the base holds.
 */
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class AnimationAssemblyChanger : AssemblyChanger
    {
        public AnimationAssemblyChanger(Document document, GearPair gearPair, FragmentPaths fragmentPaths, GearingModelTypes modelTypes) :
            base(document, gearPair, fragmentPaths, modelTypes)
        {
        }

        /// <summary>
        /// Forwards to the base unchanged. The styling comes only from the overrides further down
        /// in this class.
        /// </summary>
        protected override void Create2DElements(Document document, GearPair gearPair, GearData gearData, Page page)
        {
            base.Create2DElements(document, gearPair, gearData, page);
        }

        protected override void Update2dElements(GearPair gearPair, GearData data)
        {
            base.Update2dElements(gearPair, data);
        }

        protected override ConstructionOutline CreateConstructionLine(Document document, Page page, Layer layer, FreeNode start, FreeNode end)
        {
            // The style values are written after the base has built the line, so they replace
            // whatever the base set.
            ConstructionOutline line = base.CreateConstructionLine(document, page, layer, start, end);
            line.Color = 12;
            line.Priority = 10;
            line.StartArrowSize = 0.1;
            line.EndArrowSize = 0.1;
            return line;
        }


        /// <summary>
        /// The three diameter overrides use the same line width, 0.04. They differ only in pattern
        /// scale (0.8, 1.2, 1.5) and color, which keeps the basic, pitch and working circles apart.
        /// </summary>
        protected override CircleOutline MakeBasicDiameter(Document document, Page page, FreeNode center, GearData2D data, Layer layer)
        {
            CircleOutline outline = base.MakeBasicDiameter(document, page, center, data, layer);
            outline.PatternScale = 0.8;
            outline.LineWidth = 0.04;
            outline.Color = 1;
            return outline;
        }

        protected override CircleOutline MakePitchDiameter(Document document, Page page, FreeNode center, GearData2D data, Layer layer)
        {
            CircleOutline outline = base.MakePitchDiameter(document, page, center, data, layer);
            outline.PatternScale = 1.2;
            outline.LineWidth = 0.04;
            outline.Color = 162;
            return outline;
        }

        protected override CircleOutline MakeWorkingDiameter(Document document, Page page, FreeNode center, GearData2D data, Layer layer)
        {
            CircleOutline outline = base.MakeWorkingDiameter(document, page, center, data, layer);
            outline.PatternScale = 1.5;
            outline.LineWidth = 0.04;
            outline.Color = 12;
            return outline;
        }

        /// <summary>
        /// The operation argument is not used, so every kind of change leads to a full
        /// Create2DModel call with the stored fields.
        /// </summary>
        internal override void Change(GearData gearData, ExternalOperation operation)
        {
            Create2DModel(_document, gearData, _gearPair, _fragmentPaths);
        }
    }
}
