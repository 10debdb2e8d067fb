/*
 * Builds new gearings for a batch of gear pairs in three passes under one progress bar. First,
 * each queued pair is replaced by a copy that takes over its references, and the copy is
 * calculated and its material parameters reloaded. Second, for pairs whose prototype fragments can
 * be copied, the pinion and/or gear bodies are changed. Third, inside one document change set, an
 * assembly operation is created for each pair, added to the building-elements group and returned.
 * When endChanges is false the change set stays open, and the caller has to close it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
    internal class GearingBatchBuilder
    {
        /// <summary>
        /// Batch data for geometry rebuild.
        /// </summary>
        internal class Item
        {
            /// <summary>
            /// Gearing being rebuilt.
            /// </summary>
            public GearPair GearPair { get; set; }

            /// <summary>
            /// Description of GearPair object being processed.
            /// </summary>
            public string Description { get; set; }
        }

        /// <summary>
        /// Pairs queued by AddPair; BuildPairs replaces each item's GearPair with its calculated
        /// copy.
        /// </summary>
        private readonly List<Item> _items;
        private readonly Document _document;
        private readonly MaterialLoader _materialLoader;
        private readonly SelroLia.Plugin _owner;
        private readonly string _undoActionName;
        private BuildingElementsGroupHandler _buildingElementsGroupHandler;

        public GearingBatchBuilder(Document document, SelroLia.Plugin owner, string undoName)
        {
            _items = new List<Item>();
            _document = document;
            _materialLoader = new MaterialLoader(document);
            _owner = owner;
            _undoActionName = undoName;
            _buildingElementsGroupHandler = new BuildingElementsGroupHandler(document);
        }

        public void AddPair(GearPair pair, string description)
        {
            _items.Add(new Item { GearPair = pair, Description = description });
        }

        /// <summary>
        /// Builds geometry for all items and adds it to document.
        /// </summary>
        public List<ExternalOperation> BuildPairs(bool endChanges = true)
        {
            var operations = new List<ExternalOperation>();
            // The count starts at 1 for the final assembly step, then adds 2 for each pair
            // building both pinion and gear and 1 for any other pair; for example, one
            // PinionAndGear pair plus one single-body pair gives 1 + 2 + 1 = 4.
            uint progressStep = 1u;
            // precalculate progress bar steps
            foreach (var item in _items)
            {
                if (item.GearPair.Parameters.BuildType3D == BuildType3D.PinionAndGear)
                {
                    progressStep += 2u;
                }
                else
                {
                    progressStep++;
                }
            }
            using (MainProgress mp = new MainProgress(1, progressStep))
            {
                // The Select is lazy: each pair is copied and calculated only when the foreach
                // below reaches it, and enumerating it a second time would repeat the copy.
                var calculated = _items.Select(i =>
                {
                    var newPair = new GearPair();
                    var originalPair = i.GearPair;
                    // The copy takes over the original's references, and the original then revokes
                    // them, so only the new pair holds them afterwards.
                    newPair.Assign(originalPair);
                    newPair.ApplyReferences(originalPair);
                    originalPair.RevokeReferences();
                    i.GearPair = newPair;
                    // calculate
                    var data = CalculationVariants.GetItems(i.GearPair);
                    // Intermediate results of the calculation are written back into the pair's
                    // parameters before its material parameters are reloaded.
                    newPair.Parameters.AssignIntermediateParameters(data);
                    _materialLoader.ReloadMaterialParameters(newPair);
                    return new Tuple<Item, GearData>(i, data);
                });

                var pairs = new List<Tuple<GearingConstruction, GearData>>();
                foreach (var pair in calculated)
                {
                    var description = pair.Item1.Description;
                    var gearPair = pair.Item1.GearPair;
                    var gearData = pair.Item2;
                    FragmentPaths paths = new FragmentPaths(_document.FilePath);
                    // A pair whose prototypes cannot be copied is skipped: its bodies are not
                    // changed and no operation is created for it.
                    if (paths.CopyPrototypes(gearPair.Parameters.Type, gearPair.Parameters.BuildType3D))
                    {
                        GearingConstruction building = new GearingConstruction(_document, paths, gearPair, _owner, null);
                        if (gearPair.Parameters.HasPinion3DBuildType())
                        {
                            mp.Step(description);    // Progress of body operations
                            building.ChangePinion(gearData);
                        }
                        if (gearPair.Parameters.HasGear3DBuildType())
                        {
                            mp.Step(description);
                            building.ChangeGear(gearData);
                        }

                        // Построение модели
                        pairs.Add(new Tuple<GearingConstruction, GearData>(building, gearData));
                    }
                }

                // Body changes happen before this change set opens; only assembly creation is
                // recorded under the undo name.
                _document.BeginChanges(_undoActionName);
                mp.Step(Properties.Resources.IDS_GearingBuildMessage);

                foreach (var pair in pairs)
                {
                    GearingConstruction building = pair.Item1;
                    GearData gearData = pair.Item2;

                    ExternalOperation operation = building.CreateAssembly(gearData, _owner);
                    // Each new operation is also added to the group returned by the
                    // building-elements group handler.
                    _buildingElementsGroupHandler.CreateGet().Add(operation);
                    operations.Add(operation);
                }

                if (endChanges)
                    _document.EndChanges();
            }
            return operations;
        }
    }
}
