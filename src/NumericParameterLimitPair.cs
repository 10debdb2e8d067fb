/*
 * Pairs a pinion editor and a gear editor for an integer parameter with standard limits. Fill puts
 * stored values and standard defaults into both editors, and LoadFromControls writes them back. A
 * value counts as user-set only while its lock is cleared.
 */
using System;
using SelroLia.Dialogs;

namespace SelroLia.Gears.Plugin
{
	internal class NumericParameterLimitPair : ITableRowElement
	{
		/// <summary>
		/// Only the pinion editor is created with the label and hint, so the row's label is the
		/// pinion's and the gear side has empty texts.
		/// </summary>
		public StaticTextControl Label => Pinion.Label;

		public NumericParameterLimitControls Pinion { get; private set; }
		public NumericParameterLimitControls Gear { get; private set; }

		public NumericParameterLimitPair( string label, string hint )
		{
			Pinion = AddControl( label, hint );
			Gear = AddControl( );
		}

		NumericParameterLimitControls AddControl( string label = "", string hint = "" )
		{
			return new NumericParameterLimitControls( label, hint );
		}

		public void Fill( IntDefaultPair pair, GearingStandardizedParameter defaults )
		{
			Pinion.Fill( pair.Pinion, defaults.Pinion );
			Gear.Fill( pair.Gear, defaults.Gear );
		}

		public void LoadFromControls( IntDefaultPair pair )
		{
			Pinion.LoadFromControls( pair.Pinion );
			Gear.LoadFromControls( pair.Gear );
		}

		public void UpdateVisibility( GearEditMode mode, BuildType3D buildType )
		{
			Pinion.IsVisible = mode == GearEditMode.Assembly || buildType != BuildType3D.Gear;
			Gear.IsVisible = mode == GearEditMode.Assembly || buildType != BuildType3D.Pinion;
		}
	}

	internal class NumericParameterLimitControls : ParameterLimitControls
	{
		/// <summary>
		/// Editors start locked on the default with the lock always shown; unlocking clears the
		/// entered number through OnUnlocked.
		/// </summary>
		public NumericParameterLimitControls( string label, string hint ) : base( label, hint )
		{
			Value.IsReadOnly = false;
			Value.LockBehavior = ControlLockBehavior.ExplicitlyFixed;
			Value.LockState = CheckState.Checked;
			Value.LockMode = ToolVisibility.Always;
			Value.Unlocked += OnUnlocked;
		}

		public bool IsVisible
		{
			get => Value.IsVisible;
			set
			{
				Value.IsVisible = value;
				Limit.IsVisible = value;
			}
		}

		void OnUnlocked( object sender, BaseEventArgs e )
		{
			if ( sender is NumericInputControl ui )
				ui.ClearValue( );
		}

		public void Fill( IntDefaultParameter parameter, StandardizedParameter defaults )
		{
			using ( Value.SuppressEvents( ) )
			using ( Limit.SuppressEvents( ) )
			{
				Fill( defaults );

				// The default is shown rounded to three decimals. With UseValue, the stored value
				// is set, the lock is cleared and the value is checked with defaults.IsInRange;
				// otherwise the default itself is checked. Events of both controls stay suppressed
				// throughout.
				Value.SetDefault( Math.Round( defaults.Value, 3 ) );
				if ( parameter.UseValue )
				{
					Value.SetValue( parameter.Value );
					Value.LockState = CheckState.Unchecked;
					Value.IsValid = defaults.IsInRange( parameter.Value );
				}
				else
					Value.IsValid = defaults.IsInRange( );
			}
		}

		public void LoadFromControls( IntDefaultParameter parameter )
		{
			var isCustom = Value.LockState == CheckState.Unchecked;
			parameter.UseValue = isCustom;
			// The value is saved even while locked, rounded to int with Math.Round's default
			// round-to-even rule, so 2.5 gives 2 and 3.5 gives 4.
			parameter.Value = ( int )Math.Round( Value.Value );
		}
	}
}
