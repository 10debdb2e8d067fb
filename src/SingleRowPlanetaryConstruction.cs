/*
 * Rebuilds a single-row planetary gear in the document. In the background the gear is recalculated
 * from its module; the result then fills the const pairs for the sun, the crown and each
 * satellite. Each pair is queued in a GearingBatchEditor with a progress label, and after the
 * rebuild the source and filled pairs are written into the operation's volatile object.
 */
using System.Linq;

using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class SingleRowPlanetaryConstruction : BaseMechanismConstruction<SingleRowPlanetaryGear>
    {
        public SingleRowPlanetaryConstruction(Document document, SelroLia.Plugin owner, ExternalOperation externalOperation) : base(document, owner, externalOperation)
        {

        }

        protected override void ProcessPairs(SingleRowPlanetaryGear source)
        {
            var calc = new SingleRowPlanetaryGearCalculation(StandardValuesLoader.Instance);
            var pairs = source.GetConstPairs();
            calc.FillGearPairs(source, pairs);

            var editor = new GearingBatchEditor(_document, _owner, Properties.Resources.IDS_EditSingleRowPlanetaryAction);

            editor.AddPair(pairs.Sun, source.SunGear.Value, Properties.Resources.IDS_SunCalculation);
            editor.AddPair(pairs.Crown, source.CrownGear.Value, Properties.Resources.IDS_CrownCalculation);

            int satelliteIndex = 1;
            // Zip pairs each satellite pair with the matching satellite operation and stops at the
            // shorter list. The label counts from 1 over pairs.Satellites.Count, for example
            // "(2/3)" for the second of three.
            foreach (var (satellitePair, satelliteOperation) in pairs.Satellites.Zip(source.Satellites, (p1, p2) => (p1, p2)))
            {
                editor.AddPair(satellitePair, satelliteOperation, $"{Properties.Resources.IDS_SatelliteCalculation} ({satelliteIndex++}/{pairs.Satellites.Count})");
            }

            editor.RebuildPairs
            (
                () =>
                {
                    // Runs after every queued pair is rebuilt, copying the recalculated source and
                    // its pairs into the volatile object.
                    var resInput = _externalOperation.VolatileObject as SingleRowPlanetaryGear;
                    resInput.DeepAssign
                    (
                        source
                    );
                    resInput.ApplyConstPairs(pairs);
                }
            );
        }

        protected override SingleRowPlanetaryGear RecalcResultInput(SingleRowPlanetaryGear source)
        {
            // A null result makes the base class call the failure action instead of ProcessPairs.
            return SingleRowPlanetaryGearCalculation.CalcResult(source.Parameters.Module, source);
        }
    }
}
