/*
 * Inserts the tooth symbol fragment for a single gear into a drawing and fills its variables from
 * the item's drawing data. InsertSymbolFragment picks the internal or external prototype file and
 * places it through the base class on the item's binding line. SetVariables then writes values
 * into the fragment variables whose names match.
 */
using System.Collections.Generic;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class SymbolDrawingGearEditor : BaseSymbolDrawingEditor
    {
        public SymbolDrawingGearEditor(Document document, SimpleDrawingProjection projection)
            : base(document, projection)
        {
        }

        /// <summary>
        /// Returns false and inserts nothing unless the item is a Tooth symbol of type
        /// SymbolDrawingGearItem with a binding line set.
        /// </summary>
        public override bool InsertSymbolFragment(ISymbolDrawingItem item)
        {
            if (item.SymbolDrawingType != SymbolDrawingType.Tooth ||
                !(item is SymbolDrawingGearItem symbolDrawingGearItem) ||
                symbolDrawingGearItem.FragmentBindingLine == null)
            {
                return false;
            }

            var fileFragmentPath = symbolDrawingGearItem.IsInternal
                ? SymbolDrawingGearFile.InternalGear
                : SymbolDrawingGearFile.Gear;
            var fragment = InsertFragment(symbolDrawingGearItem.FragmentBindingLine, fileFragmentPath);
            SetVariables(symbolDrawingGearItem, fragment);
            if (symbolDrawingGearItem.HighPriority)
            {
                // High-priority items get fragment priority 2; otherwise Priority is not changed
                // here.
                fragment.Priority = new Parameter(2);
            }

            return true;
        }

        /// <summary>
        /// The boolean flags are stored as 1 or 0, because every value in this map is a double.
        /// </summary>
        private void SetVariables(SymbolDrawingGearItem item, Fragment fragment)
        {
            var drawingData = item.DrawingData;
            var variableValues = new Dictionary<string, double>
            {
                [Constants.HalfDf] = drawingData.HalfDf,
                [Constants.HalfDa] = drawingData.HalfDa,
                [Constants.ChamferOffset1Name] = drawingData.ChamferOffset1,
                [Constants.ChamferOffset2Name] = drawingData.ChamferOffset2,
                [Constants.ChamferOffsetRight1Name] = drawingData.ChamferOffsetRight1,
                [Constants.ChamferOffsetRight2Name] = drawingData.ChamferOffsetRight2,
                [Constants.ChamferDepthLineName] = drawingData.Depth,
                [Constants.HideSecondPartInAssemblyVarName] = item.HideSecondPartInAssembly ? 1 : 0,
                [Constants.DifferentPartInDetailVarName] = item.DifferentPartInDetail ? 1 : 0,
                [Constants.SwapPartVarName] = item.SwapPart ? 1 : 0
            };

            // Only internal-gear data adds CenterDistance and HalfDaPinion, so for external gears
            // those fragment variables are not written.
            if (item.DrawingData is SymbolDrawingInternalGearParameters internalGearData)
            {
                variableValues[Constants.CenterDistanceVarName] = internalGearData.CenterDistance;
                variableValues[Constants.HalfDaPinionVarName] = internalGearData.HalfDaPinion;
            }

            // Dictionary names with no matching fragment variable are ignored, and fragment
            // variables not in the dictionary keep their values.
            foreach (FragmentVariableValue fragmentVariable in fragment.GetVariables())
            {
                if (variableValues.ContainsKey(fragmentVariable.Name))
                {
                    fragmentVariable.RealValue = new Parameter(variableValues[fragmentVariable.Name]);
                }
            }
        }
    }
}
