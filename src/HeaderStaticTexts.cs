/*
 * Builds the four header captions of a pinion/gear table row and shows or hides the pinion pair
 * and the gear pair according to the edit mode and build type.
 */
using SelroLia.Dialogs;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	internal class HeaderStaticTexts : ITableRowElement
	{
		public StaticTextControl PinionStatic { get; }
		public StaticTextControl PinionLimitStatic { get; }
		public StaticTextControl GearStatic { get; }
		public StaticTextControl GearLimitStatic { get; }

		/// <summary>
		/// This property is write-only and sets all four captions at once, whereas UpdateVisibility
		/// can show one side and hide the other.
		/// </summary>
		public bool IsVisible
		{
			set
			{
				foreach ( var control in new[]
				{
					PinionStatic, PinionLimitStatic, GearStatic, GearLimitStatic
				} )
					control.IsVisible = value;
			}
		}

		public HeaderStaticTexts( )
		{
			PinionStatic = new StaticTextControl( )
			{
				Text = Resources.IDS_PinionLabel
			};

			PinionLimitStatic = new StaticTextControl( )
			{
				Text = Resources.IDS_Limit,
				HorizontalAlignment = HorizontalAlignment.Center
			};

			GearStatic = new StaticTextControl( )
			{
				Text = Resources.IDS_GearLabel
			};

			GearLimitStatic = new StaticTextControl( )
			{
				Text = Resources.IDS_Limit,
				HorizontalAlignment = HorizontalAlignment.Center
			};
		}

		public void UpdateVisibility( GearEditMode mode, BuildType3D buildType )
		{
			// A side is hidden only when editing a single gear that is the other part. SingleGear
			// with build type Gear hides the pinion captions, and SingleGear with Pinion hides the
			// gear ones. Any other mode shows both sides.
			var pinionVisible = mode != GearEditMode.SingleGear || buildType != BuildType3D.Gear;
			PinionStatic.IsVisible = pinionVisible;
			PinionLimitStatic.IsVisible = pinionVisible;

			var gearVisible = mode != GearEditMode.SingleGear || buildType != BuildType3D.Pinion;
			GearStatic.IsVisible = gearVisible;
			GearLimitStatic.IsVisible = gearVisible;
		}
	}
}
