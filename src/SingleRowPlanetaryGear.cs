/*
 * Proxy object for a single-row planetary mechanism. It holds references to the sun, crown and
 * satellite gear-pair operations, a binding object and a coordinate system, plus a serializable
 * parameter set. Only the parameters are persisted, cloned and compared. References move between
 * instances through ApplyReferences, followed by the source's RevokeReferences. GetConstPairs
 * deep-copies the constant pair objects, and ApplyConstPairs writes such a set into the volatile
 * ones. Editing properties copies the constant object into a fresh instance, lets the dialog
 * overwrite its parameters, and hands it to SingleRowPlanetaryConstruction to rebuild the
 * mechanism.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using SelroLia.Gears.Plugin.Mechanism;
using SelroLia.Gears.Plugin.ProxyObjects;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class SingleRowPlanetaryGear : ProxyOperation
    {

        public static readonly int ParametersOffset = 1000;

        /// <summary>
        /// Each member's integer value is the slot index passed to a holder in Initialize, so
        /// reordering the members changes which slot each holder uses. The sun gear takes the
        /// FirstPair slot and the crown gear the SecondPair slot.
        /// </summary>
        internal enum References
        {
            FirstPair,
            SecondPair,
            Satellites,
            BindingObject,
            BindingLcs
        }


        #region Properties

        public ReferenceHolder<ExternalOperation> SunGear;
        public ReferenceArrayHolder<ExternalOperation> Satellites;
        public ReferenceHolder<ExternalOperation> CrownGear;
        public ReferenceHolder<Object3D> BindingObject;
        public ReferenceHolder<LCS> BindingLcs;
        public SingleRowPlanetaryGearParameters Parameters { get; set; }

        #endregion

        #region Constructors


        public SingleRowPlanetaryGear() : base()
        {
            Initialize();
        }

        public SingleRowPlanetaryGear(IntPtr OwnerHandle) : base(OwnerHandle)
        {
            Initialize();
        }

        /// <summary>
        /// Both constructors share this, so every instance gets its holders and a parameter set
        /// bound to itself before any other call.
        /// </summary>
        private void Initialize()
        {
            SunGear = new ReferenceHolder<ExternalOperation>((int)References.FirstPair, this);
            CrownGear = new ReferenceHolder<ExternalOperation>((int)References.SecondPair, this);
            Satellites = new ReferenceArrayHolder<ExternalOperation>((int)References.Satellites, this);
            BindingObject = new ReferenceHolder<Object3D>((int)References.BindingObject, this);
            BindingLcs = new ReferenceHolder<LCS>((int)References.BindingLcs, this);

            Parameters = new SingleRowPlanetaryGearParameters(this);
        }

        #endregion

        /// <summary>
        /// Fills a new SingleRowGearPairs by DeepAssign from the constant GearPair of the sun, the
        /// crown and each satellite, keeping satellites in the order the holder enumerates them.
        /// </summary>
        internal SingleRowGearPairs GetConstPairs()
        {
            var result = new SingleRowGearPairs();

            result.Sun.DeepAssign(SunGear.Value.ConstObject as GearPair);
            result.Crown.DeepAssign(CrownGear.Value.ConstObject as GearPair);
            foreach (var singleGearPair in Satellites)
            {
                var satellite = new GearPair();
                satellite.DeepAssign(singleGearPair.ConstObject as GearPair);
                result.Satellites.Add(satellite);
            }

            return result;
        }

        /// <summary>
        /// Reverse direction of GetConstPairs: the data is written into the volatile pair objects,
        /// not the constant ones.
        /// </summary>
        internal void ApplyConstPairs(SingleRowGearPairs pairs)
        {
            (SunGear.Value.VolatileObject as GearPair).DeepAssign(pairs.Sun);
            (CrownGear.Value.VolatileObject as GearPair).DeepAssign(pairs.Crown);

            // Zip matches satellites by position and stops at the shorter sequence. With 3
            // satellite holders and 4 data entries, only the first 3 entries are applied and the
            // fourth is ignored.
            foreach (var (planet, planetData) in Satellites.Zip(pairs.Satellites, (p1, p2) => (p1, p2)))
            {
                var pair = planet.VolatileObject as GearPair;
                pair.DeepAssign(planetData);
            }
        }

        /// <summary>
        /// Пересчет промежуточных параметров механизма (числа зубьев, смещения, межосевое расстояние, передаточные отношения)
        /// по исходным данным для текущего модуля.
        /// </summary>
        internal void OnIntermediateRecalculation()
        {
            // CalcResult receives the current module and this mechanism; a null result leaves
            // Parameters exactly as they were.
            var result = SingleRowPlanetaryGearCalculation.CalcResult(Parameters.Module, this);
            if (result != null)
                Parameters.Assign(result.Parameters);
        }

        /// <summary>
        /// Parameters are copied, then references are taken over, then the source releases its own.
        /// ApplyReferences must run before RevokeReferences because it reads the source's current
        /// reference values.
        /// </summary>
        internal void DeepAssign(SingleRowPlanetaryGear other)
        {
            Assign(other);

            ApplyReferences(other);

            other.RevokeReferences();
        }

        /// <summary>
        /// Copies the parameter set only and leaves every reference holder as it is; Clone relies
        /// on this.
        /// </summary>
        internal void Assign(SingleRowPlanetaryGear other)
        {
            Parameters.Assign(other.Parameters);
        }

        /// <summary>
        /// WithIndex supplies the position, so satellite i of the source is set at index i here.
        /// </summary>
        internal void ApplyReferences(SingleRowPlanetaryGear other)
        {
            SunGear.SetReference(other.SunGear.Value);
            CrownGear.SetReference(other.CrownGear.Value);
            foreach (var (s, i) in other.Satellites.WithIndex())
            {
                Satellites.SetReference(s, i);
            }
            BindingObject.SetReference(other.BindingObject.Value);
            BindingLcs.SetReference(other.BindingLcs.Value);

            Parameters.ApplyReferences(other.Parameters);
        }

        /// <summary>
        /// Also releases the references held inside the parameter set, not just the holders
        /// declared in this class.
        /// </summary>
        internal void RevokeReferences()
        {
            SunGear.ReleaseReference();
            CrownGear.ReleaseReference();
            Satellites.ReleaseReferences();
            BindingObject.ReleaseReference();
            BindingLcs.ReleaseReference();

            Parameters.ReleaseReferences();
        }

        /// <summary>
        /// Equality looks only at Parameters: both sets are serialized with BinaryFormatter and the
        /// buffers compared. Two mechanisms pointing at different gear pairs but with identical
        /// parameters therefore compare equal.
        /// </summary>
        protected override bool Equals(ProxyObject obj)
        {
            SingleRowPlanetaryGear SingleRowPlanetaryGear = obj as SingleRowPlanetaryGear;
            if (SingleRowPlanetaryGear == null)
                return false;

            BinaryFormatter bf = new BinaryFormatter();

            MemoryStream mf = new MemoryStream();
            bf.Serialize(mf, Parameters);

            MemoryStream mfo = new MemoryStream();
            bf.Serialize(mfo, SingleRowPlanetaryGear.Parameters);

            return Utils.EqualsStreams(mf, mfo);
        }

        /// <summary>
        /// The File streaming context carries this instance to the deserialized graph, and
        /// DocumentSerializationBinder resolves types. The whole parameter set is replaced, not
        /// merged.
        /// </summary>
        protected override void Read(Stream stream, int Version)
        {
            BinaryFormatter bf = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.File, this)) { Binder = new DocumentSerializationBinder() };

            Parameters = (SingleRowPlanetaryGearParameters)bf.Deserialize(stream);
        }

        protected override void Write(Stream stream)
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(stream, Parameters);
        }

        /// <summary>
        /// Строка варианта механизма в окне выбора: модуль, числа зубьев и коэффициенты смещения
        /// солнечной шестерни, сателлита и коронного колеса, межосевое расстояние и передаточное отношение.
        /// </summary>
        public override string ToString()
        {
            // Example: module 2.5 and teeth 20, 31, 82 give "m = 2.5; z = 20 / 31 / 82". The
            // format 0.### keeps at most three decimals and drops trailing zeros, so 0.12345
            // prints as 0.123.
            var p = Parameters;
            return string.Format("m = {0:0.###}; z = {1:0} / {2:0} / {3:0}; x = {4:0.###} / {5:0.###} / {6:0.###}; aw = {7:0.###}; u = {8:0.###}",
                p.Module, p.SunPinionTeethNumber, p.SatellitGearTeethNumber, p.CrownInternalGearTeethNumber,
                p.SunPinionOffset, p.SatellitGearOffset, p.CrownInternalGearOffset, p.CenterDistance, p.CrownInternalGearTransmissionRatio);
        }

        /// <summary>
        /// Differs from the 3 used by ThreePinionChain.
        /// </summary>
        protected override int TypeID => 2;

        protected override string TypeName =>
            Properties.Resources.IDS_SingleRowMechanism;

        protected override int IconID => 0;

        /// <summary>
        /// The base clone creates the instance, and only Parameters are copied into it; references
        /// are not.
        /// </summary>
        protected override ProxyObject Clone(IntPtr OwnerHandle)
        {
            SingleRowPlanetaryGear volatileObject =
                base.Clone(OwnerHandle) as SingleRowPlanetaryGear;
            volatileObject.Assign(this);
            return volatileObject;
        }

        /// <summary>
        /// Lazily yields sun, crown, then satellites in holder order, reading each value only when
        /// enumeration reaches it.
        /// </summary>
        public IEnumerable<ExternalOperation> GetChildOperations()
        {
            yield return SunGear.Value;
            yield return CrownGear.Value;
            foreach (var satellite in Satellites)
                yield return satellite;
        }

        /// <summary>
        /// Combines the selection objects of every child's constant GearPair into one sequence for
        /// marking the mechanism.
        /// </summary>
        protected override IEnumerable<ModelObject> GetMarkObjects() =>
                GetChildOperations().SelectMany((op) => 
                    SelroLiaUtils.GetSelectObjects(op.ConstObject as GearPair));

        /// <summary>
        /// The edit command runs only when the operation's constant object is a
        /// SingleRowPlanetaryGear; true is returned in either case.
        /// </summary>
        protected override bool Edit(View v)
        {
            var Operation = this.Operation;
            var document = Operation.Document;

            var volatileObject = Operation.ConstObject;
            if (volatileObject is SingleRowPlanetaryGear)
            {
                var command = new EditSingleRowPlanetaryMechanismCommand(Plugin, Operation, document);
                command.Run(v);
            }

            return true;
        }

        protected override ProxyObject.PropertyChange EditProperties()
        {
            var controls = new SinglePairMechanismControls(StandardValuesLoader.Instance);
            // The satellite count is disabled, so this dialog cannot change how many satellites
            // exist.
            controls.SatelliteGearCount.IsEnabled = false;
            var dialog = controls.SetupModalDialog();

            controls.LoadData(this);

            // On cancel nothing is copied or rebuilt.
            if (!dialog.ShowDialog())
                return ProxyObject.PropertyChange.None;

            // DeepAssign copies the constant object's parameters and references into the candidate
            // and makes the constant object release its references. SaveFromControls then writes
            // the dialog values over the copied parameters.
            var params3 = new SingleRowPlanetaryGear();
            var volatileObject = (Operation.ConstObject) as SingleRowPlanetaryGear;
            params3.DeepAssign(volatileObject);

            controls.SaveFromControls(params3);

            var construction = new SingleRowPlanetaryConstruction(this.Operation.Document, Plugin, Operation);
            // The candidate goes to the rebuild along with a callback that shows the
            // creation-error warning. None is returned whether or not the rebuild ran.
            construction.RebuildMechanism(params3, null, () =>
            {
                AlertUtils.ShowWarning(Properties.Resources.IDS_MechanismCreationError);
            });
            return ProxyObject.PropertyChange.None;
        }

    }
}
