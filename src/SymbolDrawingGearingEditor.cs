/*
 * Inserts the symbol fragment for a meshing pair of gears and fills its variables from both
 * members of the pair. Each tooth value is stored twice, once with the Pinion postfix and once
 * with the Gear postfix. One unsuffixed CenterDistance value is added, and only names present in
 * the fragment are written.
 */
using System.Collections.Generic;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class SymbolDrawingGearingEditor : BaseSymbolDrawingEditor
    {
        private const string PinionPostfix = "Pinion";
        private const string GearPostfix = "Gear";
        private const string CenterDistanceKey = "CenterDistance";

        public SymbolDrawingGearingEditor(Document document, SimpleDrawingProjection projection)
            : base(document, projection)
        {
        }

        public override bool InsertSymbolFragment(ISymbolDrawingItem item)
        {
            if (item.SymbolDrawingType != SymbolDrawingType.AssemblyExternal)
            {
                return false;
            }
            var symbolDrawingGearingItem = item as SymbolDrawingGearingItem;

            // IsInternal selects the internal-pairing prototype; otherwise the external one is
            // used.
            var fileFragmentPath = symbolDrawingGearingItem.IsInternal
                ? SymbolDrawingGearFile.InternalGearing
                : SymbolDrawingGearFile.Gearing;
            var fragment = InsertFragment(symbolDrawingGearingItem.FragmentBindingLine, fileFragmentPath);
            SetVariables(symbolDrawingGearingItem, fragment);

            return true;
        }

        void SetVariables(SymbolDrawingGearingItem item, Fragment fragment)
        {
            Dictionary<string, double> variableValues = new Dictionary<string, double>();
            SetToothVariables(variableValues, item.Pinion, PinionPostfix);
            SetToothVariables(variableValues, item.Gear, GearPostfix);
            // The center distance goes under a plain key with no postfix, so the fragment variable
            // must be named exactly CenterDistance.
            variableValues[CenterDistanceKey] = item.CenterDistance;

            // Variables absent from the fragment are skipped, and fragment variables without a key
            // keep their prototype values.
            foreach (FragmentVariableValue fragmentVariable in fragment.GetVariables())
            {
                if (variableValues.ContainsKey(fragmentVariable.Name))
                {
                    fragmentVariable.RealValue = new Parameter(variableValues[fragmentVariable.Name]);
                }
            }
        }

        /// <summary>
        /// Names are the constant's text plus the postfix; for example, Constants.HalfDf with
        /// postfix Pinion is stored as that text followed by Pinion. The pinion and gear values
        /// therefore never collide in the shared dictionary.
        /// </summary>
        void SetToothVariables(Dictionary<string, double> variableValues, SymbolDrawingParameters drawingData, string postfix)
        {
            void PutItem(string baseName, double value)
            {
                variableValues[baseName + postfix] = value;
            };

            PutItem(Constants.HalfDf, drawingData.HalfDf);
            PutItem(Constants.HalfDa, drawingData.HalfDa);
            PutItem(Constants.ChamferOffset1Name, drawingData.ChamferOffset1);
            PutItem(Constants.ChamferOffset2Name, drawingData.ChamferOffset2);
            PutItem(Constants.ChamferOffsetRight1Name, drawingData.ChamferOffsetRight1);
            PutItem(Constants.ChamferOffsetRight2Name, drawingData.ChamferOffsetRight2);
            PutItem(Constants.ChamferDepthLineName, drawingData.Depth);
        }
    }
}
