/*
 * Proxy operation for a worm gear pair. It holds four model references (worm and wheel fragments,
 * worm and wheel bindings) and a WormGearInput with the calculation parameters. Read and Write
 * serialize only Input, and Equals compares only Input. The references live in ReferenceHolder
 * instances that Init creates with slot numbers from References. MakeGeometry combines the base
 * build result with blocking error codes from Input. During document optimization it may also run
 * WormGearBuilder on a copy. The reference lists tell the framework what to select and what to
 * delete with the operation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelroLia.Gears.Plugin.Bevel;
using SelroLia.Gears.Plugin.ProxyObjects;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;

// ReSharper disable LocalizableElement

namespace SelroLia.Gears.Plugin.Worm
{
	internal class WormGearPair : BaseProxyOperation, ILongRunningOperation
	{
		/// <summary>
		/// The integer values are the slot indices given to each ReferenceHolder. WormBinding uses
		/// the PinionBinding slot.
		/// </summary>
		internal enum References
		{
			WormFragment,
			WheelFragment,
			PinionBinding,
			WheelBinding
		}
		public ReferenceHolder<Fragment3D> WormFragment { get; private set; } = default!;
		public ReferenceHolder<Fragment3D> WheelFragment { get; private set; } = default!;
		public ReferenceHolder<Object3D?> WormBinding { get; private set; } = default!;
		public ReferenceHolder<Object3D?> WheelBinding { get; private set; } = default!;
		public WormGearInput Input { get; private set; } = default!;
		protected override IInputParameters InputParameters => Input;
		/// <summary>
		/// The freeze flag is stored on Input, not on the pair.
		/// </summary>
		internal override bool IsGeometryFrozen { get => Input.IsGeometryFrozen; set => Input.IsGeometryFrozen = value;}

		public WormGearPair()
		{
			Init();
		}

		public WormGearPair(IntPtr ownerHandle) : base(ownerHandle)
		{
			Init();
		}

		/// <summary>
		/// Both constructors call this, so every instance gets its holders and a fresh input,
		/// including instances made with an owner handle.
		/// </summary>
		private void Init()
		{
			WormFragment = new ReferenceHolder<Fragment3D>(((int) References.WormFragment), this);
			WheelFragment = new ReferenceHolder<Fragment3D>(((int) References.WheelFragment), this);
			WormBinding = new ReferenceHolder<Object3D?>(((int) References.PinionBinding), this);
			WheelBinding = new ReferenceHolder<Object3D?>(((int) References.WheelBinding), this);
			Input = new WormGearInput(this);
		}

		protected override int Version => 11;
		protected override int TypeID => 5;
		protected override string TypeName => Properties.Resources.IDS_ProxyObjectNames_WormGearPair;
		protected override int IconID => 0;

		/// <summary>>True, если есть блокирующие предупреждения и нельзя строить модель</summary>
		public bool HasBlockingWarnings
		{
			// ErrorCodes is a flags value. The property is true if any defined code is both set
			// and classed as locking. For example, with codes A|B set and only B locking, it
			// returns true.
			get
			{
				var errors = Input.ErrorCodes;
				return ((WormErrorCode[])Enum.GetValues(typeof(WormErrorCode))).Any(
					code => errors.HasFlag(code) && WormErrorHandling.IsLockCalculationCode(code)
				);
			}
		}

		/// <summary>
		/// The other object must be a WormGearPair with equal input parameters. The references are
		/// not compared.
		/// </summary>
		protected override bool Equals(ProxyObject obj)
		{
			if (!(obj is WormGearPair wheelPair))
				return false;

			return ParameterSerializer<WormGearInput>.
				AreParametersEqual(Input, wheelPair.Input);
		}

		/// <summary>
		/// Replaces Input with a newly deserialized instance, so the one made in Init is dropped.
		/// </summary>
		protected override void Read(Stream stream, int version)
		{
			Input = new ParameterSerializer<WormGearInput>().
				Deserialize(stream, this, version);
		}

		protected override void Write(Stream stream)
		{
			new ParameterSerializer<WormGearInput>().
				Serialize(stream, Input);
		}

		/// <summary>
		/// The base clone is filled by DeepAssign from this pair, so the copy carries this pair's
		/// data.
		/// </summary>
		protected override ProxyObject Clone(IntPtr ownerHandle)
		{
			var wormPair = base.Clone(ownerHandle);
			if (wormPair is WormGearPair wormPairm)
			{
				wormPairm.DeepAssign(this);
			}
			return wormPair;
		}

		/// <summary>
		/// Returns false only when the plugin forbids editing gears. Otherwise it returns true,
		/// whether or not an edit command ran.
		/// </summary>
		protected override bool Edit(View view)
		{
			if (!TFGearsPlugin.CurrentInstance.CanEditGears)
				return false;

			if (Operation.ConstObject is WormGearPair)
			{
				// ReSharper disable once HeapView.ObjectAllocation.Evident
				var editCommand =
					new EditWormGearingCommand(TFGearsPlugin.CurrentInstance, Operation, Operation.Document);
				editCommand.Run(view);
			}
			return true;
		}

		protected override bool MakeGeometry()
		{
			var isCalculated = base.MakeGeometry();

			#region Проверка на положительный люфт
			void AddError(string? errorDescription)
			{
				// ReSharper disable once HeapView.ObjectAllocation.Evident
				// ReSharper disable once HeapView.ObjectAllocation.Evident
				AddDiagnosticsMessage(new DiagnosticsMessage(
					DiagnosticsMessageType.Error, errorDescription, Operation));
			}

			var errors = Input.ErrorCodes;
			// Only when diagnostics can be added: each set locking code adds one error and forces
			// the result to false. Otherwise the base result stands.
			if (errors != WormErrorCode.Ok && CanAddDiagnosticsMessage())
			{
				foreach (var code in (WormErrorCode[])Enum.GetValues(typeof(WormErrorCode)))
				{
					// Дополнительно проверям на причины, из-за которых нельзя считать. 
					if (errors.HasFlag(code) && WormErrorHandling.IsLockCalculationCode(code))
					{
						isCalculated = false;
						AddError(code.GetDescription());
					}
				}
			}
			#endregion

			var document = Operation?.Document;
			// Fallback for a failed build during optimization when there are no error codes. A
			// copy of the operation's pair is flagged as having changed variables, its
			// regeneration flags are cleared, and it is built through WormGearBuilder. The
			// returned result stays false.
			if (!isCalculated && document != null 
			                  && document.IsOptimizationRunning
			                  && errors == WormErrorCode.Ok)
			{
				// ReSharper disable once HeapView.ObjectAllocation.Evident
				var input = new WormGearPair();
				// ReSharper disable once HeapView.ObjectAllocation.Evident
				var pair = Operation.ConstObject as WormGearPair;
				input.DeepAssign(pair, true);
				input.CheckVariablesChanged(true);
				input.ClearRegenerationFlags();
				new WormGearBuilder(input, document, Operation).Run();
			}

			return isCalculated;
		}

		internal override IProxyOperEditor CreateEditor(Document document, ExternalOperation op)
		{
			return new WormGearPairEditor(document, op);
		}

		/// <summary>
		/// Yields the four reference holders, then one VariableHolder per input parameter, or null
		/// for a null parameter.
		/// </summary>
		internal override IEnumerable<ReferenceHolder?> GetReferenceHolders()
		{
			yield return WormFragment;
			yield return WheelFragment;
			yield return WormBinding;
			yield return WheelBinding;
			foreach (var input in Input.GetInputParameters())
				yield return input?.VariableHolder;
		}

		/// <summary>
		/// All non-null bound objects are selectable. Only the fragments are deleted with the
		/// operation, so the binding objects remain.
		/// </summary>
		internal override IEnumerable<ModelObject?> GetSelectableObjects() =>
			new ReferenceHolder?[] { WormFragment, WheelFragment, WormBinding, WheelBinding }.
				Select(it => it?.GetValue()).Where(it => it != null);

		internal override IEnumerable<ModelObject?> GetObjectsToDelete() =>
			new ReferenceHolder?[] { WormFragment, WheelFragment }.
				Select(it => it?.GetValue()).Where(it => it != null);

		/// <summary>
		/// For example, 101 wheel teeth gives true, while 100 worm teeth and 100 wheel teeth give
		/// false.
		/// </summary>
		public bool IsLongRunning()
		{
			if (Input == null)
				return false;

			return Input.MainParamsInput.WheelTeethNumber > 100 || Input.MainParamsInput.WormTeethNumber > 100;
		}

		/// <summary>
		/// Auto chamfer is allowed when both bindings are set, or when the worm binding is a
		/// cylindrical face.
		/// </summary>
		public bool CanHaveAutoChamfer()
		{
			if (WormBinding.HasValue() && WheelBinding.HasValue())
				return true;

			if ((WormBinding.Value as TopolReference)?.Topol is ModelFace bindingMf &&
			    bindingMf.Surface is CylinderSurface)
				return true;

			return false;
		}
	}
}
