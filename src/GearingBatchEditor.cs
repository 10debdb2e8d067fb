/*
 * Rebuilds the geometry of existing gearing operations in a batch. It reloads materials and
 * refreshes the change flags on the queued pairs, opens one document change set and runs the
 * caller's action. It then wraps each operation's stored pair in a fresh copy and builds a
 * construction from that operation. Gear data is calculated for all constructions, pinion and gear
 * bodies are changed where they can be built, and last each construction edits the document before
 * the change set is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class GearingBatchEditor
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
            /// Operation containing gearing.
            /// </summary>
            public ExternalOperation Operation { get; set; }

            /// <summary>
            /// Description of GearPair object being processed.
            /// </summary>
            public string Description { get; set; }
        }

        private readonly List<Item> _items;
        private readonly Document _document;
        private readonly MaterialLoader _materialLoader;
        private readonly SelroLia.Plugin _owner;
        private readonly string _undoActionName;

        public GearingBatchEditor(Document document, SelroLia.Plugin owner, string undoName)
        {
            _items = new List<Item>();
            _document = document;
            _materialLoader = new MaterialLoader(document);
            _owner = owner;
            _undoActionName = undoName;
        }

        public void AddPair(GearPair pair, ExternalOperation operation, string description)
        {
            _items.Add(new Item { GearPair = pair, Operation = operation, Description = description });
        }

        /// <summary>
        /// Rebuilds geometry for all items.
        /// </summary>
        public void RebuildPairs(Action prePairBuildAction)
        {
            new GearingsRefresher(_owner, _document);
            var operations = _items.Select(i => i.Operation);
            var gearPairs = _items.Select(i => i.GearPair);
            // Materials are reloaded on the pairs passed to AddPair, not on the copies made below
            // from each operation's object.
            foreach (var pair in gearPairs)
            {
                _materialLoader.ReloadMaterialParameters(pair);
            }
            foreach (var (p, o) in gearPairs.Zip(operations, (p1, p2) => (p1, p2)))
            {
                p.Parameters.CheckVariablesChanged(true);
                p.CheckCenterDistanceChanged(true);
                p.ClearRegenerationFlags();
            }
            _document.BeginChanges(_undoActionName);
            // The caller's action runs inside the same change set as the rebuild.
            prePairBuildAction();
            // Initiate all geometry providers for all gear paris that require object rebuild
            var gearings = _items.Select(i =>
            {
                var operation = i.Operation;
                // The pair comes from the operation's object, not from Item.GearPair; the copy
                // takes over its references and the old pair revokes them.
                var oldGearPair = operation.ConstObject as GearPair;
                var newGearPair = new GearPair();
                newGearPair.Assign(oldGearPair);
                newGearPair.ApplyReferences(oldGearPair);
                oldGearPair.RevokeReferences();
                return new Tuple<GearingConstruction, string>(
                    GearingConstruction.FromExistingOperation(_document, newGearPair, _owner, operation),
                    i.Description);
            }).ToList();

            // Поскольку все свойства для построения уже были установлены, мы можем отдельно посчитать геометрию
            //  и отдельно обращаться к построению 3D - так быстрее
            if (gearings.Any())
            {
                // The count is 1 for the final build step, plus 2 for each PinionAndGear pair and
                // 1 for any other pair, so three single-body pairs give 4.
                uint progressStep = 1u;
                // precalculate progress bar steps
                foreach (var item in gearings)
                {
                    if (item.Item1.GearPair.Parameters.BuildType3D == BuildType3D.PinionAndGear)
                    {
                        progressStep += 2u;
                    }
                    else
                    {
                        progressStep++;
                    }
                }
                using(MainProgress mp = new MainProgress(1, progressStep))
                {
                    // Gear data is computed once per construction, and constructions whose data is
                    // null are dropped from both the body changes and the document edits.
                    var calculated = gearings
                        .Select(item => new
                        {
                            Building = item.Item1,
                            Description = item.Item2,
                            GearData = item.Item1.GetGearData()
                        })
                        .Where(it => it.GearData != null)
                        .ToList();
                    foreach (var pair in calculated)
                    {
                        var building = pair.Building;
                        var gearData = pair.GearData;
                        if (building.CanBuildPinion())
                        {
                            mp.Step(pair.Description);
                            building.ChangePinion(gearData);
                        }
                        if (building.CanBuildGear())
                        {
                            mp.Step(pair.Description);
                            building.ChangeGear(gearData);
                        }
                    }

                    // Построение модели
                    mp.Step(Properties.Resources.IDS_GearingBuildMessage);
                    // Document edits start only after every remaining construction has had its
                    // bodies changed.
                    foreach (var pair in calculated)
                    {
                        var building = pair.Building;
                        var gearData = pair.GearData;
                        building.EditDocument(gearData);
                    }
                }

            }

            // The change set is closed even when no items were queued, because BeginChanges ran
            // unconditionally.
            _document.EndChanges();
        }
    }
}
