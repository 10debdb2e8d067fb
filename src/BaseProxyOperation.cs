/*
 * Base for proxy operations that tracks two regeneration flags and copies parameter state between
 * operations. MakeGeometry re-checks the input parameters and returns true only when none changed
 * and no undo has set _undoTriggered. OnUndoAction registers the operation with
 * FragmentBuildManager and may set that flag; ClearRegenerationFlags resets both flags. DeepAssign
 * copies input parameters, both flags and reference values from another operation, then releases
 * the other operation's references. Context-menu commands either refresh this one operation or
 * toggle IsGeometryFrozen inside an undoable change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Gears.Plugin.ProxyObjects;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.ProxyObject;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// Базовая операция для создания сборок внешним способом.
	/// </summary>
	internal class BaseProxyOperation : ProxyOperation
	{
		private bool _variablesChanged;
		/// <summary>
		/// Set only on undo when RebuildGearingOnUndo is off. It stays set until
		/// ClearRegenerationFlags runs or DeepAssign overwrites it, so MakeGeometry keeps returning
		/// false in the meantime.
		/// </summary>
		private bool _undoTriggered;

		protected override int Version => 11;
		protected override int IconID => 0;
		public override bool CanBeSuppressed => false;
		protected virtual IInputParameters InputParameters { get; }
		internal virtual bool IsGeometryFrozen { get; set; }

		public BaseProxyOperation()
		{

		}

		public BaseProxyOperation( IntPtr ownerHandle ) : base( ownerHandle )
		{
		}

		protected override void OnUndoAction( UndoActionType type )
		{
			base.OnUndoAction( type );

			if( type != UndoActionType.Undo ) return;

			// Every undo registers the operation for rebuilding, whatever the setting below.
			FragmentBuildManager.Instance.AddChanged( Operation );

			if( !Settings.Instance.RebuildGearingOnUndo )
				_undoTriggered = true;
		}

		protected override bool MakeGeometry()
		{
			_variablesChanged = CheckVariablesChanged( false );

			// Neither flag is reset here.
			return !_variablesChanged && !_undoTriggered;
		}

		// Выделять при hover
		protected override IEnumerable<ModelObject> GetMarkObjects()
		{
			return GetSelectableObjects();
		}

		/// <summary>
		/// Перечислить все держатели ссылок.
		/// </summary>
		/// <returns></returns>
		internal virtual IEnumerable<ReferenceHolder> GetReferenceHolders()
		{
			return null;
		}

		/// <summary>
		/// Записать все данные из другой операции. Пока только входные параметры.
		/// </summary>
		/// <param name="other">Другая операция. <see cref="BaseProxyOperation"/></param>
		internal void DeepAssign( BaseProxyOperation other, bool withReferences = true )
		{
			if( InputParameters == null || other.InputParameters == null ) return;
			InputParameters.Assign( other.InputParameters );

			// Zip pairs parameters by position and stops at the shorter list: with 3 parameters
			// here and 2 in other, only the first 2 are set. Pairs with a null on either side are
			// skipped.
			var pairs = InputParameters.GetInputParameters().Zip( other.InputParameters.GetInputParameters(),
				Tuple.Create ).Where( pair => pair.Item1 != null && pair.Item2 != null );

			foreach( var (me, it) in pairs )
			{
				me.Set( it );
			}

			_variablesChanged = other._variablesChanged;
			_undoTriggered = other._undoTriggered;

			if( !withReferences ) return;

			if( GetReferenceHolders() == null || other.GetReferenceHolders() == null ) return;

			var referencePairs = GetReferenceHolders().Zip(
				other.GetReferenceHolders(), Tuple.Create ).Where( pair => pair.Item1 != null && pair.Item2 != null );
			foreach( var (it, it2) in referencePairs )
			{
				it.SetReferenceBase( it2.GetValue() );
			}

			// Runs after the values have been read from other's holders. It releases every
			// non-null holder of other, including any that Zip left unpaired.
			foreach( var reference in other.GetReferenceHolders().Where( it => it != null ) )
			{
				reference.ReleaseReference();
			}
		}

		// Выделять при выборе объекта
		internal virtual IEnumerable<ModelObject> GetSelectableObjects()
		{
			return Enumerable.Empty<ModelObject>();
		}

		/// <summary>
		/// Перечисление объектов, которые можно удалить одной командой в контексте этой операции.
		/// </summary>
		internal virtual IEnumerable<ModelObject> GetObjectsToDelete()
		{
			return Enumerable.Empty<ModelObject>();
		}

		internal virtual IProxyOperEditor CreateEditor( Document document, ExternalOperation op )
		{
			return null;
		}

		protected override bool GetContextMenu( Menu menu )
		{
			TFGearsPlugin.CurrentInstance.SetupObjectContextMenu( menu, IsGeometryFrozen );
			return base.GetContextMenu( menu );
		}

		protected override bool OnCommand( int commandId, View view )
		{
			switch( (ObjectCommands)commandId )
			{
				case ObjectCommands.ForceRefresh:
					new GearingsRefresher( Plugin, Owner.Document ).Refresh( new[] { Operation } );
					return true;

				case ObjectCommands.FreezeGeometry:

					return OnFreezeGeometry();

				default:
					return false;
			}
		}

		private bool OnFreezeGeometry()
		{
			// The toggle is written to Operation.VolatileObject as the negation of this instance's
			// flag. It sits between BeginChanges and EndChanges so it is recorded as one undoable
			// change.
			Owner.Document.BeginChanges( Properties.Resources.IDS_ContextMenu_FreezeGearingUndo );
			( (BaseProxyOperation)Operation.VolatileObject ).IsGeometryFrozen
				   = !IsGeometryFrozen;
			Owner.Document.EndChanges();
			return true;
		}

		#region InputParameters

		internal bool CheckVariablesChanged( bool shouldRewrite )
		{
			if( InputParameters == null ) return false;

			// Bitwise | does not short-circuit, so Regenerate runs on every non-null parameter:
			// results true then false still call both and yield true.
			return InputParameters.GetInputParameters().WhereNotNull().Aggregate( false
				, ( current, param ) => current | param.Regenerate( shouldRewrite ) );
		}

		public void ClearRegenerationFlags()
		{
			_variablesChanged = false;
			_undoTriggered = false;
		}

		#endregion
	}
}
