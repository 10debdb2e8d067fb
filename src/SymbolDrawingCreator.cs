/*
 * Inserts gear symbol drawing fragments into the document as one undoable change. When fragments
 * are selected, the input comes from an assembly item generator. Otherwise it is a single gear
 * item built from the first connector found on the chosen projection. Each item goes first to the
 * single gear editor, then to the gearing editor, and the change is committed only if every item
 * was inserted.
 */
using System.Collections.Generic;
using System.Linq;
using SelroLia.Gears.Plugin.BevelGearing;
using SelroLia.Gears.Plugin.NonevolventGearing;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;
using SelroLia.Model.Units;
using SelroLia.UISupport;

namespace SelroLia.Gears.Plugin
{
    internal class SymbolDrawingCreator
    {
        private readonly Document _document;
        private readonly TFGearsPlugin _plugin;
        private readonly SimpleDrawingProjection _projection;
        private readonly SymbolDrawingInterfaceData _data;
        private readonly SymbolDrawingGearingEditor _gearPairEditor;
        private readonly SymbolDrawingGearEditor _gearEditor;

        public SymbolDrawingCreator(Document document, TFGearsPlugin plugin, SymbolDrawingInterfaceData data)
        {
            _document = document;
            _plugin = plugin;
            _projection = data.Projection as SimpleDrawingProjection;
            _gearEditor = new SymbolDrawingGearEditor(_document, _projection);
            _gearPairEditor = new SymbolDrawingGearingEditor(_document, _projection);
            _data = data;
        }

        public void Create()
        {
            _document.BeginChanges(Resources.IDS_SymbolDrawing_Undo);
            var success = false;
            foreach (ISymbolDrawingItem input in PrepareInput())
            {
                // An item the gear editor does not accept falls back to the gearing editor; if
                // both refuse, the loop stops and later items are not tried.
                success = _gearEditor.InsertSymbolFragment(input);
                if (!success)
                    success = _gearPairEditor.InsertSymbolFragment(input);
                
                if (!success)
                    break;
            }

            // success holds the last item's outcome, which after a full loop means all items
            // succeeded; empty input leaves it false, so the change is cancelled.
            if (success)
            {
                _document.EndChanges();
            }
            else
            {
                _document.CancelChanges();
            }
        }

        private bool IsAssembly()
        {
            // Any selected fragment switches to assembly input, which PrepareInput checks before
            // the single gear path.
            return _data.SelectedFragments.Any();
        }

        private List<ISymbolDrawingItem> PrepareInput()
        {
            if (IsAssembly())
            {
                var gen = new DrawingSymbolAssemblyItemGenerator(_document, _plugin, _data.Projection as SimpleDrawingProjection, _data);
                return gen.GetAssemblyItems();
            }
            var singleGearItem = GetSingleGearItem();
            if (singleGearItem != null)
            {
                return new List<ISymbolDrawingItem> { singleGearItem };
            }
            return new List<ISymbolDrawingItem>();
        }

        private SymbolDrawingGearItem GetSingleGearItem()
        {
            var gen = new ProjectionInfoGenerator(_data.Projection as SimpleDrawingProjection);
            ProjectionInfoGenerator.ProjectionInfo info = gen.GetProjectionInfoList().FirstOrDefault();
            // With no connector on the projection the user sees an error, and the null result
            // becomes an empty list in PrepareInput.
            if (info == null)
            {
                AlertUtils.ShowError(Resources.IDS_NotDefinedConnector);
                return null;
            }

            return new SymbolDrawingGearItem
            {
                SwapPart = _data.SwapPart,
                DifferentPartInDetail = _data.DifferentPartInDetail,
                DrawingData = info.Connector.GetDataFromConnector(),
                FragmentBindingLine = info.BindingLine,
            };
        }
    }
}
