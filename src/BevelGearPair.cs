/*
 * Represents a bevel gear pair as a proxy operation: it holds six reference slots (the pinion and
 * wheel fragments and, for each side, an optional binding object and LCS) plus a GearingInput that
 * carries all gear parameters. Reading, writing and equality go through
 * ParameterSerializer<GearingInput>, so they cover the parameters but not the reference holders.
 * MakeGeometry and OnUndoAction set the two regeneration flags, and ShouldRegenerate reads them;
 * ClearRegenerationFlags resets them. Editing, whether through the edit command, the properties
 * dialog or an optimization pass, works on a separate BevelGearPair filled by DeepAssign and
 * passes it to BevelGearsBuilder.EditGearing for the live operation.
 */
namespace SelroLia.Gears.Plugin
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using Model;
    using Model.Model3D;
    using SelroLia.Gears.Plugin.Bevel;
    using SelroLia.Gears.Plugin.Properties;
    using SelroLia.Gears.Plugin.ProxyObjects;

    internal class BevelGearPair : ProxyOperation, ILongRunningOperation, IMaterialParamsHolder
    {
        public static readonly int ParametersOffset = 1000;

        public ReferenceHolder<Fragment3D> PinionFragment;
        public ReferenceHolder<Fragment3D> WheelFragment;
        public ReferenceHolder<Object3D> PinionBindingObject;
        public ReferenceHolder<LCS> PinionBindingLCS;
        public ReferenceHolder<Object3D> WheelBindingObject;
        public ReferenceHolder<LCS> WheelBindingLCS;

        /// <summary>
        /// Each member's integer value (0 to 5, in declaration order) is the id that Init gives to
        /// the matching ReferenceHolder, so reordering the members changes those ids.
        /// </summary>
        internal enum References
        {
            PinionFragment,
            WheelFragment,
            PinionBindingObject,
            PinionBindingLCS,
            WheelBindingObject,
            WheelBindingLCS
        }

        public GearingInput Parameters { get; set; }

        /// <summary>
        /// Set from CheckVariablesChanged in MakeGeometry. The undo flag below is set only on redo.
        /// Both stay set until ClearRegenerationFlags, and Assign copies them.
        /// </summary>
        private bool _variablesChanged   = false;
        private bool _undoTriggered      = false;

        protected override int Version { get { return 11; } }
        protected override int TypeID { get { return (int)ProxyObjectType.GearingObject; } }

        protected override string TypeName
        {
            get { return Resources.IDS_ProxyObjectNames_BevelGearPair; }
        }

        protected override int IconID { get { return (int)ObjectIconIndex.BevelGearing; } }

        /// <summary>
        /// Показывает, можно ли подавлять объект
        /// </summary>
        public override bool CanBeSuppressed
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Определяет, заморожена ли геометрия проксиобъекта
        /// </summary>
        public bool IsGeometryFrozen
        {
            get
            {
                // Stored inside Parameters rather than in a field, so replacing Parameters (for
                // example in Read) also replaces the frozen state.
                return Parameters.IsGeometryFrozen;
            }
            set
            {
                Parameters.IsGeometryFrozen = value;
            }
        }

        /// <summary>
        /// Создает экземпляр класса BevelGearPair
        /// </summary>
        public BevelGearPair()
        {
            Init();
        }

        /// <summary>
        /// Создает экземпляр класса BevelGearPair, связывая его с объектом плагина
        /// </summary>
        /// <param name="ownerHandle">Дескриптор объекта плагина</param>
        public BevelGearPair(IntPtr ownerHandle) : base(ownerHandle)
        {
            Init();
        }

        /// <summary>
        /// Инициализирует экземпляр класса BevelGearPair
        /// </summary>
        private void Init()
        {
            // Both constructors run this, so every instance starts with six empty holders and a
            // GearingInput owned by this object.
            PinionFragment = new ReferenceHolder<Fragment3D>((int)References.PinionFragment, this);
            WheelFragment = new ReferenceHolder<Fragment3D>((int)References.WheelFragment, this);
            PinionBindingObject = new ReferenceHolder<Object3D>((int)References.PinionBindingObject, this);
            PinionBindingLCS = new ReferenceHolder<LCS>((int)References.PinionBindingLCS, this);
            WheelBindingObject = new ReferenceHolder<Object3D>((int)References.WheelBindingObject, this);
            WheelBindingLCS = new ReferenceHolder<LCS>((int)References.WheelBindingLCS, this);
            Parameters = new GearingInput(this);
        }

        internal void LoadIntermediate(BevelGearData data)
        {
            Parameters.LoadIntermediate(data);
        }

        public bool IsLongRunning()
        {
            // With no parameters the operation is never reported as long-running.
            if (Parameters == null)
            {
                return false;
            }

            var input = Parameters.GeometryCalcInput;
            // Only the module decides. For example, a module of 120 gives true, while 100 or less
            // gives false.
            return input.Module > 100;
        }

        /// <summary>
        /// Глубокая копия, включая ссылки
        /// </summary>
        /// <param name="other">Другой объект</param>
        public void DeepAssign(BevelGearPair other)
        {
            // The order matters: ApplyReferences must read the other object's values before
            // RevokeReferences releases them. The result is that references are moved to this
            // object rather than shared, and the source is left without references.
            Assign(other);
            ApplyReferences(other);
            other.RevokeReferences();
        }

        /// <summary>
        /// Копирует объект, кроме ссылок
        /// </summary>
        /// <param name="other">Другой объект</param>
        private void Assign(BevelGearPair other)
        {
            // Copies parameter values and both regeneration flags but no references. Clone relies
            // on this, so a clone's reference holders are only what base.Clone leaves in them.
            Parameters.Assign(other.Parameters);
            _variablesChanged = other._variablesChanged;
            _undoTriggered = other._undoTriggered;
        }

        /// <summary>
        /// Копирует только ссылки
        /// </summary>
        /// <param name="other">Объект, ссылки которого нужно скопировать</param>
        internal void ApplyReferences(BevelGearPair other)
        {
            PinionFragment.SetReference(other.PinionFragment.Value);
            WheelFragment.SetReference(other.WheelFragment.Value);

            PinionBindingObject.SetReference(other.PinionBindingObject.Value);
            PinionBindingLCS.SetReference(other.PinionBindingLCS.Value);

            WheelBindingObject.SetReference(other.WheelBindingObject.Value);
            WheelBindingLCS.SetReference(other.WheelBindingLCS.Value);

            // GearingInput holds references of its own, so they are moved together with the six
            // holders above.
            Parameters.ApplyReferences(other.Parameters);
        }

        internal void RevokeReferences()
        {
            PinionFragment.ReleaseReference();
            WheelFragment.ReleaseReference();
            PinionBindingObject.ReleaseReference();
            PinionBindingLCS.ReleaseReference();
            WheelBindingObject.ReleaseReference();
            WheelBindingLCS.ReleaseReference();

            // Parameter references are released after the holders, which mirrors the order in
            // ApplyReferences.
            Parameters.ReleaseReferences();
        }

        protected override void OnUndoAction(ProxyObject.UndoActionType type)
        {
            base.OnUndoAction(type);
            // Only redo gets extra handling; undo just runs the base behaviour.
            if (type == ProxyObject.UndoActionType.Redo)
            {
                // Queues the operation for a fragment rebuild. When the setting turns off
                // rebuilding on undo, the flag below makes ShouldRegenerate true, so the next
                // MakeGeometry reports failure.
                FragmentBuildManager.Instance.AddChanged(Operation);
                if (!Settings.Instance.RebuildGearingOnUndo)
                    _undoTriggered = true;
            }
        }

        public bool ShouldRegenerate()
        {
            return _variablesChanged || _undoTriggered;
        }

        protected override bool MakeGeometry()
        {
            // With forceEdit false this only detects changes; the sandbox copy below is the one
            // checked with forceEdit true.
            _variablesChanged = Parameters.CheckVariablesChanged(forceEdit: false);

            var doc = Operation?.Document;

            // A rebuild from inside MakeGeometry happens only while the document runs an
            // optimization and the variables changed; otherwise only the flags are updated.
            if (_variablesChanged && doc != null && doc.IsOptimizationRunning)
            {
                // The sandbox takes the references away from the const object through DeepAssign.
                // Its flags are then cleared so it does not report pending regeneration itself
                // before the builder edits the operation.
                var volatileObject = (BevelGearPair)Operation.ConstObject;
                var sandboxProxy = new BevelGearPair();
                sandboxProxy.DeepAssign(volatileObject);
                sandboxProxy.Parameters.CheckVariablesChanged(forceEdit: true);
                sandboxProxy.ClearRegenerationFlags();

                var generator = new BevelGearsBuilder(sandboxProxy, doc, (TFGearsPlugin)volatileObject.Plugin);
                generator.EditGearing(Operation);
            }

            // Returns false whenever either flag is set, even right after the sandbox edit. For
            // example, changed variables give _variablesChanged true and a return value of false.
            return !ShouldRegenerate();
        }

        protected override bool Equals(ProxyObject obj)
        {
            // Any other proxy type is unequal. Two bevel pairs are equal when their serialized
            // parameters match, whatever their references are.
            var other = obj as BevelGearPair;
            if (other == null)
                return false;
            return ParameterSerializer<GearingInput>.AreParametersEqual(Parameters, other.Parameters);
        }

        /// <summary>
        /// Считывает параметры объекта из потока
        /// </summary>
        /// <param name="stream">Поток для считывания</param>
        /// <param name="version">Текущая версия объекта</param>
        protected override void Read(Stream stream, int version)
        {
            var ser = new ParameterSerializer<GearingInput>();
            // Replaces Parameters with a new instance owned by this object, read using the stored
            // version.
            Parameters = ser.Deserialize(stream, this, version);
        }

        /// <summary>
        /// Записывает параметры объекта в поток
        /// </summary>
        /// <param name="stream">Поток для записи</param>
        protected override void Write(Stream stream)
        {
            var ser = new ParameterSerializer<GearingInput>();
            ser.Serialize(stream, Parameters);
        }

        /// <summary>
        /// Создает копию проксиобъекта
        /// </summary>
        /// <param name="OwnerHandle">Дескриптор объекта плагина</param>
        /// <returns>Копия проксиобъекта</returns>
        protected override ProxyObject Clone(IntPtr OwnerHandle)
        {
            var clone = base.Clone(OwnerHandle) as BevelGearPair;
            // base.Clone is expected to return a BevelGearPair; Assign then copies the parameters
            // and flags into it.
            clone.Assign(this);
            return clone;
        }

        /// <summary>
        /// Создает коллекцию объектов для подсветки
        /// </summary>
        /// <returns>Коллекция объектов для подсветки</returns>
        protected override IEnumerable<ModelObject> GetMarkObjects()
        {
            return new BevelGearsSelection().GetSelection(this);
        }

        /// <summary>
        /// Метод, вызываемый при активированной команде "редактирование объекта"
        /// </summary>
        /// <param name="v">Окно модели, в котором идет редактирование</param>
        /// <returns>Признак успеха</returns>
        protected override bool Edit(View v)
        {
            // Returns false only when the plugin forbids gear editing. It returns true even when
            // ConstObject is not a BevelGearPair and no command runs.
            if (!((TFGearsPlugin)Plugin).CanEditGears)
                return false;

            var proxy = Operation;
            var doc = proxy.Document;

            var gearPair = proxy.ConstObject as BevelGearPair;

            if (gearPair != null)
            {
                var command = new EditBevelGearingCommand((TFGearsPlugin)Plugin, proxy, doc);
                command.Run(v);
            }

            return true;
        }

        /// <summary>
        /// Метод, вызываемый при редактировании свойств объекта
        /// </summary>
        /// <returns>Внесенные изменения</returns>
        protected override PropertyChange EditProperties()
        {
            // The dialog edits a standalone copy, so the live operation changes only through
            // EditGearing after OK. DeepAssign moves the const object's references into that copy.
            var shallowOperation = new BevelGearPair();
            var operationSourceObject = Operation.ConstObject as BevelGearPair;
            shallowOperation.DeepAssign(operationSourceObject);

            var dialog = new GearingDialog();
            dialog.LockForEditMode();

            var controlHandler = new BevelControlsHandler(dialog, shallowOperation, Operation.Document, null);

            if (dialog.MakeDialog().ShowDialog())
            {
                // Input is saved into the copy before the builder reads it; cancelling skips both
                // steps.
                controlHandler.SaveInput();
                var owner = Operation.Document;
                var generator = new BevelGearsBuilder(shallowOperation, owner, (object)Plugin as TFGearsPlugin);
                generator.EditGearing(Operation);
            }

            // Cleanup runs whether the dialog was confirmed or cancelled, and the method always
            // returns the default PropertyChange.
            controlHandler.Cleanup();

            return default(PropertyChange);
        }

        public void ClearRegenerationFlags()
        {
            _variablesChanged = false;
            _undoTriggered = false;
        }

        protected override bool GetContextMenu(Menu Menu)
        {
            // The current frozen state is passed so the menu can reflect it.
            TFGearsPlugin.CurrentInstance.SetupObjectContextMenu(Menu, IsGeometryFrozen);
            return true;
        }

        /// <summary>
        /// Метод, вызываемый при активированной команде.
        /// </summary>
        /// <param name="commandID">Идентификатор команды</param>
        /// <param name="view">Окно модели</param>
        /// <returns>Признак успеха</returns>
        protected override bool OnCommand(int commandID, View view)
        {
            ObjectCommands command = (ObjectCommands)commandID;

            switch (command)
            {
                case ObjectCommands.ForceRefresh:
                    // ForceRefresh refreshes only this operation. Command ids that are not handled
                    // here return false.
                    new GearingsRefresher(Plugin, Owner.Document).Refresh(new[] { Operation });
                    return true;
                case ObjectCommands.FreezeGeometry:
                    return OnFreezeGeometry();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Обрабатывает команду заморозки геометрии
        /// </summary>
        /// <returns>Признак успеха</returns>
        private bool OnFreezeGeometry()
        {
            // The toggle runs between BeginChanges and EndChanges so it is recorded as one
            // labelled change. It writes the negated state of this object to the volatile object.
            Owner.Document.BeginChanges(Resources.IDS_ContextMenu_FreezeGearingUndo);
            ((BevelGearPair)Operation.VolatileObject).IsGeometryFrozen = !IsGeometryFrozen;
            Owner.Document.EndChanges();
            return true;
        }

        /// <summary>
        /// Загружает параметры материалов для расчетов на прочность зубьев на изгиб и контактную прочность.
        /// </summary>
        /// <param name="document">Документ</param>
        public void LoadMaterialParams(Document document)
        {
            // Loads the material data for the bending and contact strength calculations into the
            // operating input from the given document.
            Parameters.OperatingInput.LoadMaterialParams(document);
        }

        public BevelBindingInfo GetBevelBindingInfo(Document document)
        {
            return new BevelBindingAngleCalculation(this, document).GetBevelBindingInfo();
        }

        public BevelBindingType BevelBindingType
        {
            get
            {
                // A side counts as bound when either its LCS or its object reference is set. For
                // example, a pinion LCS with an empty wheel side gives ByPinion, both sides set
                // give ByTwoAxis, and no references give NonBinding.
                bool pinionBinding = PinionBindingLCS.Value != null || PinionBindingObject.Value != null;
                bool wheelBinding = WheelBindingLCS.Value != null || WheelBindingObject.Value != null;

                if (pinionBinding && wheelBinding)
                {
                    return BevelBindingType.ByTwoAxis;
                }

                if (pinionBinding && !wheelBinding)
                {
                    return BevelBindingType.ByPinion;
                }

                if (!pinionBinding && wheelBinding)
                {
                    return BevelBindingType.ByWheel;
                }

                return BevelBindingType.NonBinding;
            }
        }
    }
}
