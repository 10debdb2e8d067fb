/*
 * Builds the symbol-drawing items for gear meshes visible in one drawing projection. The
 * constructor captures a map from 3D fragments to their projection info and the list of selected
 * fragments, and GetInfo answers only for fragments found in both. GetAssemblyItems handles gear
 * pairs that are not children of a three-pinion chain first, then the chains. Each mesh yields a
 * gear item for each visible member, plus a gearing item when both members are visible.
 * AddGearingItems reads the orientation of the two binding lines to choose the swap flags and the
 * sign of the center distance.
 */
using System.Collections.Generic;
using System.Linq;
using SelroLia.Gears.Model;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class DrawingSymbolAssemblyItemGenerator
    {
        private readonly SimpleDrawingProjection _projection;
        private readonly SymbolDrawingInterfaceData _data;
        private readonly GearOperations _gearOperations;
        /// <summary>
        /// Built once in the constructor, so the items reflect the projection as it was then; a
        /// fragment with no entry gets no item.
        /// </summary>
        private Dictionary<Fragment3D, ProjectionInfoGenerator.ProjectionInfo> _fragmentConnectorMap;
        /// <summary>
        /// Holds the same list instance as the interface data, so later changes to that list are
        /// seen by GetInfo.
        /// </summary>
        private List<Fragment3D> _selectedFragments;

        public DrawingSymbolAssemblyItemGenerator(Document document, TFGearsPlugin plugin, SimpleDrawingProjection projection, SymbolDrawingInterfaceData data)
        {
            _projection = projection;
            _data = data;
            _gearOperations = new GearOperations(plugin, document);
            ProjectionInfoGenerator projectionInfoGenerator = new ProjectionInfoGenerator(_projection);

            _fragmentConnectorMap = projectionInfoGenerator.GetFragmentProjectionInfoMap();
            _selectedFragments = _data.SelectedFragments;
        }

        public List<ISymbolDrawingItem> GetAssemblyItems()
        {
            var items = new List<ISymbolDrawingItem>();
            // Each chain's ConstObject must be a ThreePinionChain, or the cast yields null and the
            // next line throws.
            var chains = _gearOperations.GetChains();
            var chainChildOps = chains.SelectMany(ch => (ch.ConstObject as ThreePinionChain).GetChildOperations());
            // Except drops the chain child operations and any duplicates, and the Where drops
            // operations whose object is not a GearPair. The query runs lazily, when
            // AddSeparatePairItems enumerates it.
            var pairs = _gearOperations.GetGearings()
                               .Except(chainChildOps)
                               .Select(op => op.ConstObject as GearPair)
                               .Where(pair => pair != null);

            // Separate pairs go into the list before chain items, so list order follows this call
            // order.
            AddSeparatePairItems(items, pairs);

            AddChainItems(items, chains);

            return items;
        }

        /// <summary>
        /// Each chain forms two meshes: pinion with first gear (first pair), then first gear with
        /// the second pair's gear. The second pair's pinion is never looked up. If only one of the
        /// three fragments is visible, the chain adds nothing.
        /// </summary>
        void AddChainItems(List<ISymbolDrawingItem> items, IEnumerable<ExternalOperation> chainOps)
        {
            foreach (var chain in chainOps)
            {
                var param = chain.ConstObject as ThreePinionChain;
                var firstPair = param.FirstPair.Value.ConstObject as GearPair;
                var firstPinion = firstPair.Pinion.Value;
                var firstPinionInfo = GetInfo(firstPinion);
                var firstGear = (param.FirstPair.Value.ConstObject as GearPair).Gear.Value;
                var firstGearInfo = GetInfo(firstGear);
                var secondGear = (param.SecondPair.Value.ConstObject as GearPair).Gear.Value;
                var secondGearInfo = GetInfo(secondGear);

                bool hasPinionAndGear = firstPinionInfo != null && firstGearInfo != null;
                bool hasGearAndGear = firstGearInfo != null && secondGearInfo != null;

                if (hasPinionAndGear)
                {
                    // The first gear's own item is added here only when the second mesh will not
                    // be drawn; otherwise the next call adds it as its first item. With all three
                    // visible: this call adds the pinion and a gearing item, the next adds both
                    // gears and a second gearing item, five items in all.
                    AddGearingItems(items, firstPair.Parameters.Type, firstPair.Parameters.CenterDistance, firstPinionInfo, firstGearInfo,
                                    true, secondGearInfo == null);
                }

                if (hasGearAndGear)
                {
                    // The second mesh uses the chain's own second center distance but the first
                    // pair's gearing type.
                    var centerDistance = param.Parameters.SecondCenterDistance;

                    AddGearingItems(items, firstPair.Parameters.Type, centerDistance, firstGearInfo, secondGearInfo,
                                    true, true);
                }
            }
        }

        /// <summary>
        /// A pair with both members visible becomes a full gearing; with one member visible it
        /// becomes a single gear item; with neither, nothing is added. The internal flag is applied
        /// only when the gear is drawn alone.
        /// </summary>
        void AddSeparatePairItems(List<ISymbolDrawingItem> items, IEnumerable<GearPair> gearPairs)
        {
            foreach (var gearPair in gearPairs)
            {
                var pinionInfo = GetInfo(gearPair.Pinion.Value);
                var gear = gearPair.Gear.Value;
                var gearInfo = GetInfo(gear);

                bool hasPinionAndGear = pinionInfo != null && gearInfo != null;
                bool onlyPinion = pinionInfo != null && !hasPinionAndGear;
                bool onlyGear = gearInfo != null && !hasPinionAndGear;

                if (hasPinionAndGear)
                    AddGearingItems(items, gearPair.Parameters.Type, gearPair.Parameters.CenterDistance, pinionInfo, gearInfo, true, true);
                else if (onlyPinion)
                    AddPinionItems(items, pinionInfo);
                else if (onlyGear)
                    AddGearItems(items, gearPair.Parameters.Type, gearInfo);
            }
        }

        /// <summary>
        /// Returns info only for a fragment that is both selected and projected, otherwise null;
        /// callers treat null as not visible.
        /// </summary>
        ProjectionInfoGenerator.ProjectionInfo GetInfo(Fragment3D fragment)
        {
            if (_selectedFragments.Contains(fragment) && _fragmentConnectorMap.TryGetValue(fragment, out var info))
                return info;

            return null;
        }

        private void AddPinionItems(List<ISymbolDrawingItem> items, ProjectionInfoGenerator.ProjectionInfo pinionInfo)
        {
            items.Add(GetGearItem(pinionInfo));
        }

        /// <summary>
        /// Marks the standalone item internal only for an internal gearing type.
        /// </summary>
        private void AddGearItems(List<ISymbolDrawingItem> items, Type type, ProjectionInfoGenerator.ProjectionInfo pinionInfo)
        {
            var item = GetGearItem(pinionInfo);

            if (type == Type.Internal)
                item.IsInternal = true;

            items.Add(item);
        }

        /// <summary>
        /// Standalone items take their swap flag from the interface data, unlike gearing items,
        /// whose swap flags are derived from geometry.
        /// </summary>
        private SymbolDrawingGearItem GetGearItem(ProjectionInfoGenerator.ProjectionInfo pinionInfo)
        {
            return new SymbolDrawingGearItem()
            {
                SwapPart = _data.SwapPart,
                FragmentBindingLine = pinionInfo.BindingLine,
                DrawingData = pinionInfo.Connector.GetDataFromConnector()
            };
        }

        /// <summary>
        /// The first info is drawn as the pinion side and the second as the gear side; addPinion
        /// and addGear control only those two items, while the gearing item is always added. Both
        /// binding lines must be Outlines, or the casts throw.
        /// </summary>
        void AddGearingItems(List<ISymbolDrawingItem> items, Type gearingType, double centerDistance,
                             ProjectionInfoGenerator.ProjectionInfo first, ProjectionInfoGenerator.ProjectionInfo second,
                             bool addPinion, bool addGear)
        {
            bool firstLineIsLowerOrRight = false;
            bool hostOnRightSide = false;
            // When either binding line is not a line geometry, both flags stay false and the final
            // else branch below is taken.
            var firstLineGeom = (first.BindingLine as Outline).Geometry as LineGeometry;

            if (firstLineGeom != null)
            {
                var secondLineGeom = (second.BindingLine as Outline).Geometry as LineGeometry;

                if (secondLineGeom != null)
                {
                    // A horizontal first line compares Y positions of the two lines and takes its
                    // X direction as the host side; any other line compares X positions and takes
                    // its Y direction.
                    if (Utils.DoublesAreEqual(firstLineGeom.Y1, firstLineGeom.Y2))
                    {
                        firstLineIsLowerOrRight = firstLineGeom.Y1 > secondLineGeom.Y1;
                        hostOnRightSide = firstLineGeom.X1 < firstLineGeom.X2;
                    }
                    else
                    {
                        firstLineIsLowerOrRight = firstLineGeom.X1 < secondLineGeom.X1;
                        hostOnRightSide = firstLineGeom.Y1 < firstLineGeom.Y2;
                    }
                }
            }

            var drawingData1 = first.Connector.GetDataFromConnector();

            // Only the second item carries the internal flag; the first item is marked high
            // priority below when the gearing is internal.
            var item1 = new SymbolDrawingGearItem()
            {
                HideSecondPartInAssembly = true,
                FragmentBindingLine = first.BindingLine,
                DrawingData = drawingData1
            };

            var drawingData2 = second.Connector.GetDataFromConnector();

            var item2 = new SymbolDrawingGearItem()
            {
                IsInternal = gearingType == Type.Internal,
                HideSecondPartInAssembly = true,
                FragmentBindingLine = second.BindingLine,
                DrawingData = drawingData2
            };

            // Four cases: lower-or-right without host on the right swaps the first item; host on
            // the right alone swaps the first item for external gearing only; the last two cases
            // negate the distance, swap the second item and, for internal gearing, also swap the
            // first.
            if (firstLineIsLowerOrRight && !hostOnRightSide)
                item1.SwapPart = true;
            else if (!firstLineIsLowerOrRight && hostOnRightSide)
            {
                if (gearingType == Type.External)
                    item1.SwapPart = true;
            }
            else if (firstLineIsLowerOrRight && hostOnRightSide)
            {
                centerDistance *= -1;
                item2.SwapPart = true;

                if (gearingType == Type.Internal)
                    item1.SwapPart = true;
            }
            else
            {
                centerDistance *= -1;
                item2.SwapPart = true;

                if (gearingType == Type.Internal)
                    item1.SwapPart = true;
            }

            // Internal gearing negates the distance once more. Example: internal, both flags true,
            // distance 50 becomes -50 in the branch above, then 50 here. External with both flags
            // false ends at -50.
            if (gearingType == Type.Internal)
            {
                centerDistance *= -1;
                item1.HighPriority = true;
            }

            if (addPinion)
                items.Add(item1);

            if (addGear)
                items.Add(item2);

            // The gearing item uses the first line as its binding line and the already-signed
            // center distance.
            var gearingItem = new SymbolDrawingGearingItem()
            {
                IsInternal = gearingType == Type.Internal,
                Gear = drawingData2,
                Pinion = drawingData1,
                CenterDistance = centerDistance,
                FragmentBindingLine = first.BindingLine
            };

            items.Add(gearingItem);
        }
    }
}
