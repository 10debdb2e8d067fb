/*
 * Proxy object for a three-gear chain made of two gear-pair operations, with a binding object, a
 * coordinate system and a serializable parameter set. It follows the planetary mechanism's pattern
 * without satellites. Parameters alone are persisted, cloned and compared, while references move
 * through ApplyReferences followed by the source's RevokeReferences. GetConstPairs and
 * ApplyConstPairs carry the two pairs' data out of the constant objects and back into the volatile
 * ones. The properties dialog edits a copy of the constant object, which
 * ThreePinionChainConstruction uses to rebuild the chain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using SelroLia.Gears.Plugin.ProxyObjects;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
    internal class ThreePinionChain : ProxyOperation
    {
        public static readonly int ParametersOffset = 1000;

        /// <summary>
        /// The values 0 to 3 are the holder slot indices used in Initialize; changing the member
        /// order changes each holder's slot.
        /// </summary>
        internal enum References
        {
            FirstPair,
            SecondPair,
            BindingObject,
            BindingLcs
        }


        #region Properties

        public ReferenceHolder<ExternalOperation> FirstPair;
        public ReferenceHolder<ExternalOperation> SecondPair;
        public ReferenceHolder<Object3D> BindingObject;
        public ReferenceHolder<LCS> BindingLcs;
        public ThreePinionChainParameters Parameters { get; set; }

        #endregion

        #region Constructors


        public ThreePinionChain() : base()
        {
            Initialize();
        }

        public ThreePinionChain(IntPtr OwnerHandle) : base(OwnerHandle)
        {
            Initialize();
        }

        /// <summary>
        /// Called by both constructors so holders and parameters exist before any other member is
        /// used.
        /// </summary>
        private void Initialize()
        {
            FirstPair = new ReferenceHolder<ExternalOperation>((int)References.FirstPair, this);
            SecondPair = new ReferenceHolder<ExternalOperation>((int)References.SecondPair, this);
            BindingObject = new ReferenceHolder<Object3D>((int)References.BindingObject, this);
            BindingLcs = new ReferenceHolder<LCS>((int)References.BindingLcs, this);

            Parameters = new ThreePinionChainParameters(this);
        }

        #endregion

        /// <summary>
        /// Both results are filled by DeepAssign from the constant GearPair objects of the two
        /// referenced operations.
        /// </summary>
        internal ThreePinionChainPairs GetConstPairs()
        {
            var result = new ThreePinionChainPairs();

            result.First.DeepAssign(FirstPair.Value.ConstObject as GearPair);
            result.Second.DeepAssign(SecondPair.Value.ConstObject as GearPair);

            return result;
        }

        /// <summary>
        /// Writes the first and second pair data into the volatile GearPair objects, in the same
        /// order GetConstPairs reads them.
        /// </summary>
        internal void ApplyConstPairs(ThreePinionChainPairs pairs)
        {
            (FirstPair.Value.VolatileObject as GearPair).DeepAssign(pairs.First);
            (SecondPair.Value.VolatileObject as GearPair).DeepAssign(pairs.Second);
        }

        /// <summary>
        /// The order matters: references are read from the source before the source releases them,
        /// so the source ends up holding none.
        /// </summary>
        internal void DeepAssign(ThreePinionChain other)
        {
            Assign(other);

            ApplyReferences(other);

            other.RevokeReferences();
        }

        /// <summary>
        /// Only the parameter set is copied; Clone depends on references staying untouched here.
        /// </summary>
        internal void Assign(ThreePinionChain other)
        {
            Parameters.Assign(other.Parameters);
        }

        /// <summary>
        /// The parameter set takes over the source parameters' references as well.
        /// </summary>
        internal void ApplyReferences(ThreePinionChain other)
        {
            FirstPair.SetReference(other.FirstPair.Value);
            SecondPair.SetReference(other.SecondPair.Value);
            BindingObject.SetReference(other.BindingObject.Value);
            BindingLcs.SetReference(other.BindingLcs.Value);

            Parameters.ApplyReferences(other.Parameters);
        }

        /// <summary>
        /// Frees the four holders and then the references inside the parameter set.
        /// </summary>
        internal void RevokeReferences()
        {
            FirstPair.ReleaseReference();
            SecondPair.ReleaseReference();
            BindingObject.ReleaseReference();
            BindingLcs.ReleaseReference();

            Parameters.ReleaseReferences();
        }

        /// <summary>
        /// Compares the byte streams of the two serialized parameter sets, so the referenced pairs
        /// do not affect equality.
        /// </summary>
        protected override bool Equals(ProxyObject obj)
        {
            ThreePinionChain ThreePinionChain = obj as ThreePinionChain;
            if (ThreePinionChain == null)
                return false;

            BinaryFormatter bf = new BinaryFormatter();

            MemoryStream mf = new MemoryStream();
            bf.Serialize(mf, Parameters);

            MemoryStream mfo = new MemoryStream();
            bf.Serialize(mfo, ThreePinionChain.Parameters);

            return Utils.EqualsStreams(mf, mfo);
        }

        protected override void Read(Stream stream, int Version)
        {
            // The streaming context passes this instance into deserialization, and the binder
            // controls type resolution; the previous Parameters object is replaced.
            BinaryFormatter bf = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.File, this)) { Binder = new DocumentSerializationBinder() };

            Parameters = (ThreePinionChainParameters)bf.Deserialize(stream);
        }

        protected override void Write(Stream stream)
        {
            BinaryFormatter bf = new BinaryFormatter();
            // Writes the same parameter object graph that Read expects to deserialize.
            bf.Serialize(stream, Parameters);
        }

        /// <summary>
        /// Строка варианта цепи в окне выбора: модуль, числа зубьев и коэффициенты смещения шестерни,
        /// первого и второго колёс, межосевые расстояния пар и общее передаточное отношение.
        /// </summary>
        public override string ToString()
        {
            // Example: center distances 60 and 75.5 print as "aw = 60 / 75.5". Teeth use {n:0},
            // which prints a whole number with no decimals, while the other values keep up to
            // three decimals.
            var p = Parameters;
            return string.Format("m = {0:0.###}; z = {1:0} / {2:0} / {3:0}; x = {4:0.###} / {5:0.###} / {6:0.###}; aw = {7:0.###} / {8:0.###}; u = {9:0.###}",
                p.Module, p.PinionTeethNumber, p.FirstGearTeethNumber, p.SecondGearTeethNumber,
                p.PinionOffset, p.FirstGearOffset, p.SecondGearOffset, p.FirstCenterDistance, p.SecondCenterDistance, p.GeneralRatio);
        }

        /// <summary>
        /// Differs from the 2 used by SingleRowPlanetaryGear.
        /// </summary>
        protected override int TypeID => 3;

        protected override string TypeName =>
            Properties.Resources.IDS_ThreePinionChainObject;

        protected override int IconID => 0;

        /// <summary>
        /// The clone gets this instance's parameters but none of its references.
        /// </summary>
        protected override ProxyObject Clone(IntPtr OwnerHandle)
        {
            ThreePinionChain volatileObject =
                base.Clone(OwnerHandle) as ThreePinionChain;
            volatileObject.Assign(this);
            return volatileObject;
        }

        /// <summary>
        /// Yields the first pair, then the second, reading each holder's value lazily.
        /// </summary>
        public IEnumerable<ExternalOperation> GetChildOperations()
        {
            yield return FirstPair.Value;
            yield return SecondPair.Value;
        }

        /// <summary>
        /// Flattens the selection objects of both pairs' constant GearPair objects for marking.
        /// </summary>
        protected override IEnumerable<ModelObject> GetMarkObjects() =>
                GetChildOperations().SelectMany((op) => 
                    SelroLiaUtils.GetSelectObjects(op.ConstObject as GearPair));

        /// <summary>
        /// The edit command runs only when the constant object is a ThreePinionChain; the result is
        /// true either way.
        /// </summary>
        protected override bool Edit(View v)
        {
            var Operation = this.Operation;
            var document = Operation.Document;

            var volatileObject = Operation.ConstObject;
            if (volatileObject is ThreePinionChain)
            {
                var command = new EditThreePinionChainCommand(Plugin, Operation, document);
                command.Run(v);
            }

            return true;
        }

        /// <summary>
        /// A cancelled dialog returns None before any copy or rebuild happens.
        /// </summary>
        protected override ProxyObject.PropertyChange EditProperties()
        {
            var controls = new ThreePinionChainControls(StandardValuesLoader.Instance);
            var dialog = controls.SetupModalDialog();

            controls.LoadData(this);

            if (!dialog.ShowDialog())
                return ProxyObject.PropertyChange.None;

            // The candidate takes over the constant object's parameters and references through
            // DeepAssign, then receives the dialog values through SaveFromControls.
            var params3 = new ThreePinionChain();
            var volatileObject = (Operation.ConstObject) as ThreePinionChain;
            params3.DeepAssign(volatileObject);

            controls.SaveFromControls(params3);

            var construction = new ThreePinionChainConstruction(this.Operation.Document, Plugin, Operation);
            // A failed rebuild reports through the warning callback; in every case the method
            // returns None.
            construction.RebuildMechanism(params3, null, () =>
            {
                AlertUtils.ShowWarning(Properties.Resources.IDS_MechanismCreationError);
            });
            return ProxyObject.PropertyChange.None;
        }

    }
}
