/*
 * Keeps a remembered on/off state for each selection-filter type and pushes it to, or pulls it
 * from, a FilterOwner. The constructor fixes which types are tracked. SaveState reads the owner's
 * current states into that map, and LoadState rebuilds the owner's buttons from it. Calling
 * SaveState before the owner changes and LoadState later restores the same buttons.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SelroLia.Dialogs;
using SelroLia.Model;
using SelroLia.Gears.Plugin.Properties;
using SelroLia.Command;
using FilterOwner = SelroLia.Command.FilterOwner;

namespace SelroLia.Gears.Plugin
{
	/// <summary>
	/// класс сохраняет состояние загружает состояние фильтров выбора
	/// </summary>
	internal class SelectionFilterState
	{
		/// <summary>
		/// The keys are only the types given to the constructor; later calls change values but
		/// never add or remove keys.
		/// </summary>
		private readonly Dictionary<ObjectType, bool> _buttonSelected = new Dictionary<ObjectType, bool>( );

		public SelectionFilterState( params ObjectType[] objectTypes )
		{
			foreach ( ObjectType objectType in objectTypes )
				_buttonSelected[ objectType ] = true;
		}

		/// <summary>
		/// Returns the visible flag the owner reports, or false when the owner reports no state for
		/// the type; the enabled flag is ignored.
		/// </summary>
		internal bool CanSelect( FilterOwner command, ObjectType type )
		{
			bool visible = false;
			bool enabled = false;
			if ( command.GetSelectionFilterButtonState( type, ref visible, ref enabled ) )
				return visible;
			return false;
		}

		internal string GetButtonHint( ObjectType type )
		{
			switch ( type )
			{
				case ObjectType.Vertex:
					return Resources.IDS_GearCommand_Selector_Node;
				case ObjectType.Face:
					return Resources.IDS_GearCommand_Selector_Face;
				case ObjectType.LocalCoordinateSystem:
					return Resources.IDS_GearCommand_Selector_LCS;
			}
			return string.Empty;
		}

		internal void LoadState( FilterOwner owner )
		{
			owner.SuspendSelectionFilterNotifications( );
			// Every button is hidden first, so only tracked types end up shown, each set to its
			// stored state; notifications stay suspended for the whole batch.
			owner.HideAllSelectionFilterButtons( );
			foreach ( var kvp in _buttonSelected )
			{
				var type = kvp.Key;
				var visible = kvp.Value;
				string toolTip = GetButtonHint( type );
				owner.ShowSelectionFilterButton( type, true );
				owner.SetSelectionFilterButtonState( type, visible, false );
				if ( !string.IsNullOrEmpty( toolTip ) )
					owner.SetSelectionFilterButtonToolTip( type, toolTip );
			}
			owner.ResumeSelectionFilterNotifications( );
		}

		internal void SaveState( FilterOwner command )
		{
			// Loops over a copy of the keys because values are written inside the loop; a type for
			// which the owner reports no state keeps its old value.
			foreach ( var type in _buttonSelected.Keys.ToList( ) )
			{
				bool visible = false;
				bool enabled = false;
				if ( command.GetSelectionFilterButtonState( type, ref visible, ref enabled ) )
					_buttonSelected[ type ] = visible;
			}
		}

		internal void SetVisibleFilters( FilterOwner owner, IEnumerable<ObjectType> visibleFilters )
		{
			owner.SuspendSelectionFilterNotifications( );
			owner.HideAllSelectionFilterButtons( );
			foreach ( ObjectType type in visibleFilters )
				owner.ShowSelectionFilterButton( type, true );
			owner.ResumeSelectionFilterNotifications( );
		}
	}
}
