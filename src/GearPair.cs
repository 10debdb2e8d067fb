/*
 * Links a pinion and a gear inside the model. It holds references to their 3D and 2D fragments,
 * binding objects and local coordinate systems, construction circles, gearing line, intersection
 * marks and a mate, and keeps every numeric setting in a DialogData that is serialized with
 * BinaryFormatter. MakeGeometry only detects whether the settings or the measured center distance
 * differ from what was stored, and a redo does the same through a flag. ShouldRegenerate reports
 * any of these until ClearRegenerationFlags resets them. Assign copies the settings, while
 * DeepAssign and LoadOnlyParameters also move references off the source pair.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using SelroLia.Gears.Plugin.ProxyObjects;
using SelroLia.Model;
using SelroLia.Model.Model2D;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
    internal class GearPair : ProxyOperation
    {
        public static readonly int ParametersOffset = 1000;

        /// <summary>
        /// Each holder is created in Init with its References member as ID and this pair as owner;
        /// the code below treats a null Value as no binding.
        /// </summary>
        public ReferenceHolder<Fragment3D> Pinion;
        public ReferenceHolder<Fragment3D> Gear;
        public ReferenceHolder<Fragment> Pinion2D;
        public ReferenceHolder<Fragment> Gear2D;

        /// <summary>
        /// On each side the LCS wins over the object when CheckCenterDistanceChanged picks what to
        /// measure; IsLcsBound needs both LCS holders set.
        /// </summary>
        public ReferenceHolder<Object3D> PinionObject;
        public ReferenceHolder<LCS> PinionLCS;

        public ReferenceHolder<Object3D> GearObject;
        public ReferenceHolder<LCS> GearLCS;

        public ReferenceHolder<CircleOutline> PinionPitchDiameter;
        public ReferenceHolder<CircleOutline> PinionBasicDiameter;
        public ReferenceHolder<CircleOutline> PinionWorkingDiameter;

        public ReferenceHolder<CircleOutline> GearPitchDiameter;
        public ReferenceHolder<CircleOutline> GearBasicDiameter;
        public ReferenceHolder<CircleOutline> GearWorkingDiameter;

        public ReferenceHolder<ConstructionOutline> GearingLine;

        public ReferenceHolder<CircleOutline> IntersectionCircle;
        public ReferenceHolder<Area> IntersectionArea;
        public ReferenceHolder<CircleOutline> ContactPoint;

        public ReferenceHolder<Mate> Joint;

        /// <summary>
        /// ShouldRegenerate ORs these three flags: MakeGeometry sets the first and third, a redo
        /// sets the undo flag, and ClearRegenerationFlags resets all three together.
        /// </summary>
        private bool _variablesChanged;
        private bool _centerDistanceChanged = false;
        private bool _undoTriggered = false;

        /// <summary>
        /// Copies parameter values and the variables and undo flags but no reference holders; Clone
        /// uses it so a copy carries the same settings.
        /// </summary>
        internal void Assign(GearPair source)
        {
            Parameters.Assign(source.Parameters);
            _variablesChanged = source._variablesChanged;
            _undoTriggered = source._undoTriggered;
        }
        /// <summary>
        /// Parameter references are applied while the source still holds them and only then
        /// released there, so they pass to this pair.
        /// </summary>
        internal void LoadOnlyParameters(GearPair other)
        {
            Assign(other);
            Parameters.ApplyReferences(other.Parameters);
            other.Parameters.ReleaseReferences();
        }
        /// <summary>
        /// Like LoadOnlyParameters but for every holder as well: settings copied, then all
        /// references taken from other and released on it.
        /// </summary>
        internal void DeepAssign(GearPair other)
        {
            Assign(other);
            ApplyReferences(other);
            other.RevokeReferences();
        }

        protected override int TypeID => 1;
        protected override string TypeName => Properties.Resources.IDS_Gearing;
        protected override int IconID => 0;

        public DialogData Parameters { get; set; }

        public bool IsLcsBound => PinionLCS.Value != null && GearLCS.Value != null;

        public GearPair() => Init();

        public GearPair(IntPtr OwnerHandle) : base(OwnerHandle) => Init();

        /// <summary>
        /// Both constructors call this, so every holder and Parameters exist before any other
        /// member runs; Parameters is given this pair as owner.
        /// </summary>
        private void Init()
        {
            Pinion = new ReferenceHolder<Fragment3D>((int)References.PinionFragment, this);
            Gear = new ReferenceHolder<Fragment3D>((int)References.GearFragment, this);
            Pinion2D = new ReferenceHolder<Fragment>((int)References.Pinion2DFragment, this);
            Gear2D = new ReferenceHolder<Fragment>((int)References.Gear2DFragment, this);
            PinionObject = new ReferenceHolder<Object3D>((int)References.PinionObject, this);
            PinionLCS = new ReferenceHolder<LCS>((int)References.PinionLCS, this);
            GearObject = new ReferenceHolder<Object3D>((int)References.GearObject, this);
            GearLCS = new ReferenceHolder<LCS>((int)References.GearLCS, this);
            PinionBasicDiameter = new ReferenceHolder<CircleOutline>((int)References.PinionBasicDiameter, this);
            PinionPitchDiameter = new ReferenceHolder<CircleOutline>((int)References.PinionPitchDiameter, this);
            PinionWorkingDiameter = new ReferenceHolder<CircleOutline>((int)References.PinionWorkingDiameter, this);
            GearPitchDiameter = new ReferenceHolder<CircleOutline>((int)References.GearPitchDiameter, this);
            GearBasicDiameter = new ReferenceHolder<CircleOutline>((int)References.GearBasicDiameter, this);
            GearWorkingDiameter = new ReferenceHolder<CircleOutline>((int)References.GearWorkingDiameter, this);
            GearingLine = new ReferenceHolder<ConstructionOutline>((int)References.GearingLine, this);
            IntersectionCircle = new ReferenceHolder<CircleOutline>((int)References.IntersectionCircle, this);
            IntersectionArea = new ReferenceHolder<Area>((int)References.IntersectionArea, this);
            ContactPoint = new ReferenceHolder<CircleOutline>((int)References.ContactPoint, this);
            Joint = new ReferenceHolder<Mate>((int)References.Joint, this);
            Parameters = new DialogData(this);
        }

        /// <summary>
        /// Sets each holder to the other pair's current Value, null included, so an unbound holder
        /// in the source clears the matching one here.
        /// </summary>
        internal void ApplyReferences(GearPair gearPair)
        {
            Pinion.SetReference(gearPair.Pinion.Value);
            Gear.SetReference(gearPair.Gear.Value);
            Pinion2D.SetReference(gearPair.Pinion2D.Value);
            Gear2D.SetReference(gearPair.Gear2D.Value);
            PinionObject.SetReference(gearPair.PinionObject.Value);
            PinionLCS.SetReference(gearPair.PinionLCS.Value);
            GearObject.SetReference(gearPair.GearObject.Value);
            GearLCS.SetReference(gearPair.GearLCS.Value);
            PinionBasicDiameter.SetReference(gearPair.PinionBasicDiameter.Value);
            PinionPitchDiameter.SetReference(gearPair.PinionPitchDiameter.Value);
            PinionWorkingDiameter.SetReference(gearPair.PinionWorkingDiameter.Value);
            GearPitchDiameter.SetReference(gearPair.GearPitchDiameter.Value);
            GearBasicDiameter.SetReference(gearPair.GearBasicDiameter.Value);
            GearWorkingDiameter.SetReference(gearPair.GearWorkingDiameter.Value);
            GearingLine.SetReference(gearPair.GearingLine.Value);
            IntersectionCircle.SetReference(gearPair.IntersectionCircle.Value);
            IntersectionArea.SetReference(gearPair.IntersectionArea.Value);
            ContactPoint.SetReference(gearPair.ContactPoint.Value);
            Joint.SetReference(gearPair.Joint.Value);
            Parameters.ApplyReferences(gearPair.Parameters);
        }

        /// <summary>
        /// Releases every holder that Init creates, plus the references inside Parameters.
        /// </summary>
        internal void RevokeReferences()
        {
            Pinion.ReleaseReference();
            Gear.ReleaseReference();
            Pinion2D.ReleaseReference();
            Gear2D.ReleaseReference();
            PinionObject.ReleaseReference();
            PinionLCS.ReleaseReference();
            GearObject.ReleaseReference();
            GearLCS.ReleaseReference();
            PinionBasicDiameter.ReleaseReference();
            PinionPitchDiameter.ReleaseReference();
            PinionWorkingDiameter.ReleaseReference();
            GearPitchDiameter.ReleaseReference();
            GearBasicDiameter.ReleaseReference();
            GearWorkingDiameter.ReleaseReference();
            GearingLine.ReleaseReference();
            IntersectionCircle.ReleaseReference();
            IntersectionArea.ReleaseReference();
            ContactPoint.ReleaseReference();
            Joint.ReleaseReference();
            Parameters.ReleaseReferences();
        }

        /// <summary>
        /// A lazy iterator that skips null holders and yields in a fixed order: pinion object, gear
        /// object, pinion LCS, gear LCS; it is empty when nothing is bound.
        /// </summary>
        internal IEnumerable<Object3D> GetBindingObjects()
        {
            if (PinionObject.Value != null)
                yield return PinionObject.Value;
            if (GearObject.Value != null)
                yield return GearObject.Value;
            if (PinionLCS.Value != null)
                yield return PinionLCS.Value;
            if (GearLCS.Value != null)
                yield return GearLCS.Value;
        }

        public void ClearRegenerationFlags() =>
            _variablesChanged = _undoTriggered = _centerDistanceChanged = false;

        public bool ShouldRegenerate() =>
            _variablesChanged || _undoTriggered || _centerDistanceChanged;

        /// <summary>
        /// Returns false when either side has neither an LCS nor an object. The distance is taken
        /// in the stored unit, millimeters if none is set, and compared with DoublesAreEqual.
        /// Example: stored 60, measured 62 gives true, and 62 is written only when overwrite is
        /// true.
        /// </summary>
        internal bool CheckCenterDistanceChanged(bool overwrite)
        {
            Object3D pinion = PinionLCS.Value ?? PinionObject.Value;
            Object3D gear = GearLCS.Value ?? GearObject.Value;
            if (pinion != null && gear != null)
            {
                Unit unit = Parameters.CenterDistance.Unit ?? SelroLia.Model.Units.StandardUnits.Length.Millimeter;
                double newValue = SelroLiaUtils.CalcDistanceByYParallel(pinion, gear, unit);
                if (!Utils.DoublesAreEqual(newValue, Parameters.CenterDistance.Value))
                {
                    if (overwrite)
                        Parameters.UpdateCenterDistance(newValue);
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Only Parameters are compared, by serializing both into memory streams and comparing the
        /// bytes; reference holders play no part, and a non-GearPair gives false.
        /// </summary>
        protected override bool Equals(ProxyObject obj)
        {
            GearPair gearPair = obj as GearPair;
            if (gearPair == null)
                return false;

            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, Parameters);
            MemoryStream another = new MemoryStream();
            bf.Serialize(another, gearPair.Parameters);
            return Utils.EqualsStreams(ms, another);
        }

        /// <summary>
        /// The File streaming context carries this pair as its context object, and
        /// DocumentSerializationBinder resolves the types while the DialogData is read.
        /// </summary>
        protected override void Read(Stream stream, int Version)
        {
            BinaryFormatter bf = new BinaryFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.File, this)) { Binder = new DocumentSerializationBinder() };
            Parameters = (DialogData)bf.Deserialize(stream);
        }

        /// <summary>
        /// Only Parameters reach the stream; references are not part of this format, and Read
        /// expects exactly this one object.
        /// </summary>
        protected override void Write(Stream stream)
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(stream, Parameters);
        }
        /// <summary>
        /// Write into memory, then Base64; FromBase64String reverses it and replaces Parameters
        /// with the newly read object.
        /// </summary>
        public string ToBase64String()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Write(ms);
                return System.Convert.ToBase64String(ms.ToArray());
            }
        }
        public void FromBase64String(string base64String)
        {
            // Convert.FromBase64String throws FormatException on text that is not valid Base64.
            using (MemoryStream ms = new MemoryStream(System.Convert.FromBase64String(base64String)))
            {
                this.Read(ms, this.Version);
            }
        }

        /// <summary>
        /// Reads the operation's ConstObject. SingleGear mode opens the pinion editor with the
        /// stored gear type, and any other mode opens the full gear editor. The result is true even
        /// when no GearPair is found.
        /// </summary>
        protected override bool Edit(View v)
        {
            ExternalOperation op = Operation;
            Document doc = op.Document;

            GearPair gp = op.ConstObject as GearPair;
            if (gp != null)
            {
                if (gp.Parameters.GearEditMode == GearEditMode.SingleGear)
                    new EditPinionCommand(Plugin, op, doc, gp.Parameters.Type).Run(v);
                else
                    new EditGearCommand(Plugin, op, doc).Run(v);
            }
            return true;
        }

        #region Base
        /// <summary>
        /// Only a topological reference to a plane or cylinder face counts as a binding face;
        /// anything else, including a null Value, gives null.
        /// </summary>
        internal static ModelFace GetBindingFace(ReferenceHolder<Object3D> objectHolder)
        {
            if ((objectHolder.Value is TopolReference topolReference) && (topolReference?.Topol is ModelFace face) &&
				(face.Surface is PlaneSurface || face.Surface is CylinderSurface))
                return face;
            return null;
        }

        /// <summary>
        /// A plane face yields its circular edge and a cylinder its first circular edge; a null
        /// face gives a null Surface and falls to default.
        /// </summary>
        internal static ModelEdge GetBindingEdge(ModelFace face)
        {
            switch (face?.Surface)
            {
                case PlaneSurface _: return SelroLiaUtils.GetPlaneSurfaceCircleEdge(face);
                case CylinderSurface _: return SelroLiaUtils.GetCylindricalSurfaceCircleEdges(face).FirstOrDefault();
                default: return null;
            }
        }
        #endregion

        /// <summary>
        /// Two progress steps run while the dialog and its preview controls are built.
        /// </summary>
        protected override ProxyObject.PropertyChange EditProperties()
        {
            MainProgress mainProgress = new MainProgress(1, 2);

            mainProgress.Step(Properties.Resources.IDS_OpenModalWindowMessage);
            ProxyObject.PropertyChange propertyChange = new ProxyObject.PropertyChange();

            Document doc = Operation.Document;

            StandardValuesLoader standardValuesLoader = StandardValuesLoader.Instance;
            GeneralDialog generalDialog = new GeneralDialog(this, standardValuesLoader);
            Controls parent = generalDialog.ModalDialogControls.Controls;

            MaterialLoader materialLoader = new MaterialLoader(doc);
            GearPairDocumentDefault documentDefault = new GearPairDocumentDefault(doc);

            mainProgress.Step(Properties.Resources.IDS_PreviewBuildingMessage);
            ControlsHandler controlsHandler = ControlsHandler.NewInstance(this, parent, this.Plugin, doc, materialLoader, standardValuesLoader, documentDefault);
            // The progress is disposed before the modal dialog is shown.
            mainProgress.Dispose();

            // If NewInstance returns null the dialog is never shown; on confirmation the
            // construction is rebuilt from this operation and every part edited.
            if (controlsHandler != null && generalDialog.ShowDialog())
            {
                GearingConstruction gearingConstruction = GearingConstruction.FromExistingOperation(doc, this, this.Plugin, Operation);
                gearingConstruction?.EditAll();
            }

            // Cleanup runs whether the dialog was confirmed or cancelled.
            if (controlsHandler != null)
                controlsHandler.Cleanup();

            // The PropertyChange is created above and not filled in this method.
            return propertyChange;
        }

        /// <summary>
        /// Passes false to both checks so nothing is written here, only detected. The result is
        /// true only when all flags are clear: a changed variable, a moved binding or a pending
        /// redo gives false.
        /// </summary>
        protected override bool MakeGeometry()
        {
            _variablesChanged = Parameters.CheckVariablesChanged(false);
            _centerDistanceChanged = CheckCenterDistanceChanged(false);
            return !ShouldRegenerate();
        }

        /// <summary>
        /// Refresh is always offered; conversion appears only for a pair in SingleGear mode.
        /// </summary>
        protected override bool GetContextMenu(Menu Menu)
        {
            Menu.Append((int)ObjectCommands.ForceRefresh, "&" + SelroLia.Gears.Plugin.Properties.Resources.IDS_RefreshGearingAction, Plugin);
            if (Parameters.GearEditMode == GearEditMode.SingleGear)
                Menu.Append((int)ObjectCommands.ConvertToGearing, "&" + SelroLia.Gears.Plugin.Properties.Resources.IDS_ConvertToGearing, Plugin);
            return true;
        }

        protected override bool OnCommand(int commandID, View view)
        {
            switch ((ObjectCommands)commandID)
            {
                // Refreshes only this operation, not every gearing in the document.
                case ObjectCommands.ForceRefresh:
                    new GearingsRefresher(Plugin, Owner.Document).Refresh(new[] { Operation });
                    return true;
                case ObjectCommands.ConvertToGearing:
                    ExternalOperation op = Operation;
                    Document doc = op.Document;
                    // The mode change goes to VolatileObject inside one BeginChanges/EndChanges
                    // block, so the gear editor below opens in Full mode.
                    doc.BeginChanges(Properties.Resources.IDS_ConvertToGearing);
                    (op.VolatileObject as GearPair).Parameters.GearEditMode = GearEditMode.Full;
                    doc.EndChanges();
                    new EditGearCommand(Plugin, op, doc).Run(view);
                    return true;
                // Unknown command IDs return false.
                default:
                    return false;
            }
        }

        protected override void OnUndoAction(ProxyObject.UndoActionType type)
        {
            base.OnUndoAction(type);
            // Only a redo marks the pair for regeneration; other undo action types set no flag.
            if (type == ProxyObject.UndoActionType.Redo)
                _undoTriggered = true;
        }

        /// <summary>
        /// The base clone supplies the object, and Assign then copies settings and flags.
        /// </summary>
        protected override ProxyObject Clone(IntPtr OwnerHandle)
        {
            GearPair clone = base.Clone(OwnerHandle) as GearPair;
            clone.Assign(this);
            return clone;
        }

        protected override IEnumerable<ModelObject> GetMarkObjects()
        {
            return SelroLiaUtils.GetSelectObjects(this);
        }

        /// <summary>
        /// Succeeds only when both objects are plane or cylinder faces whose circular edges have
        /// colinear directions; otherwise offset is 0 and the result false.
        /// </summary>
        public bool TryGetCylindricalBindingOffset(out double offset)
        {
            ModelFace GetFace(ReferenceHolder<Object3D> objectHolder)
            {
                if (( objectHolder.Value is TopolReference topolReference ) &&
                    ( topolReference?.Topol is ModelFace face ) &&
                    ( face.Surface is PlaneSurface || face.Surface is CylinderSurface ))
                    return face;
                return null;
            }

            ModelEdge GetEdge(ModelFace face)
            {
                switch (face?.Surface)
                {
                    case PlaneSurface _: return SelroLiaUtils.GetPlaneSurfaceCircleEdge(face);
                    case CylinderSurface _: return SelroLiaUtils.GetCylindricalSurfaceCircleEdges(face).FirstOrDefault();
                    default: return null;
                }
            }

            ModelFace pinionFace = GetFace(PinionObject);
            ModelFace gearFace = GetFace(GearObject);
            if (pinionFace != null
                && gearFace != null)
            {
                ModelEdge pinionEdge = GetEdge(pinionFace);
                ModelDirection pinionDirection = pinionEdge?.Geometry.Direction;
                ModelEdge gearEdge = GetEdge(gearFace);
                ModelDirection gearDirection = gearEdge?.Geometry.Direction;
                if (pinionDirection != null && gearDirection != null && pinionDirection.Colinear(gearDirection))
                {
                    // When the gear face is a cylinder and its edge direction differs from the
                    // pinion's, the second circular edge of the gear cylinder is used instead of
                    // the first.
                    if (gearFace.Surface is CylinderSurface && pinionDirection.NormalizedVector() != gearDirection.NormalizedVector())
                        gearEdge = SelroLiaUtils.GetCylindricalSurfaceCircleEdges(gearFace).Skip(1).FirstOrDefault();
                    if (pinionEdge != null && gearEdge != null)
                    {
                        ModelPoint3D gearPoint = gearEdge.Geometry.CurvePoint;
                        // Offset is the distance from the gear edge point to its projection onto
                        // the pinion edge plane.
                        Point3D pinionPoint = pinionEdge?.Geometry.Plane.PointProjection(gearPoint);
                        offset = pinionPoint.Distance(gearPoint);
                        // The sign turns negative when the step from the projection to the gear
                        // point points along the pinion direction.
                        if ((gearPoint - pinionPoint).NormalizedVector() == pinionDirection.NormalizedVector())
                            offset *= -1;
                        // Meters become millimeters, so a gear point 0.005 m from the plane along
                        // the pinion direction gives -5.
                        offset = Unit.Convert(SelroLia.Model.Units.StandardUnits.Length.Meter, SelroLia.Model.Units.StandardUnits.Length.Millimeter, offset);
                        return true;
                    }
                }
            }
            offset = default;
            return false;
        }

        /// <summary>
        /// The numeric values are the IDs given to each ReferenceHolder, so reordering or inserting
        /// members changes them; BindingNode (0) has no holder in Init.
        /// </summary>
        internal enum References
        {
            BindingNode,
            PinionFragment,
            GearFragment,
            PinionObject,
            PinionLCS,
            GearObject,
            GearLCS,
            Pinion2DFragment,
            Gear2DFragment,
            PinionBasicDiameter,
            PinionPitchDiameter,
            PinionWorkingDiameter,
            GearBasicDiameter,
            GearPitchDiameter,
            GearWorkingDiameter,
            GearingLine,
            IntersectionCircle,
            IntersectionArea,
            ContactPoint,
            Joint
        }
    }
}
