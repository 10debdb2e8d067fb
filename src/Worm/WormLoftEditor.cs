/*
 * Loft editor for the worm wheel tooth. It turns the calculated wheel sections from
 * WormOutParameters into loft sections and match groups, and sets the loft tolerance and face
 * mode. Each section lists its segments in the fixed order of the six segment properties, from
 * WheelRightTrochSegment1 to RootSegment6. Segments without points are dropped. When gear data or
 * sections are missing, no sections are added and GetMatchGroups returns null.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using SelroLia.Gears.Plugin.Bevel;
using SelroLia.Gears.Plugin.ProxyObjects;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin.Worm
{
	/// <summary>Редактор для лофт-операции витка колеса червячной пары</summary>
	internal class WormLoftEditor : BaseLoftEditor
	{
		internal static readonly string LoftOperationName = "WormWheelToothPath";
		internal static readonly string WormWheelToothPathAttrName = "TFGearsPluginWormWheelToothPath";
		private readonly WormFragmentEditorInput _input;
		protected override string GeneratedAttribName => "TFGearsPluginWormToothElement";

		public override string LoftOperName => LoftOperationName;
		public override string LoftOperAtrName => WormWheelToothPathAttrName;

		public WormLoftEditor(Document document, WormFragmentEditorInput input) : base(document)
		{
			_input = input;
			LoftPrecision = _input.GearInput.PrecisionInput.LoftPrecision;

			var wheelSections = input.GearData?.WormOutParameters?.WheelSections;
			if (wheelSections == null)
				return;

			Sections.AddRange(wheelSections.Select(it => new Section()
			{
				Segments = new List<Segment> 
				{
					new Segment(it.WheelRightTrochSegment1),
					new Segment(it.WheelRightEvolSegment2),
					new Segment(it.TipSegment3),
					new Segment(it.WheelLeftEvolSegment4),
					new Segment(it.WheelLeftTrochSegment5),
					new Segment(it.RootSegment6)
				}.Where(segment => segment.Points.Count > 0).ToList()
			}));
		}

		protected override bool EditLoftOperParameters(LoftOperation? loft)
		{
			// Returns false, leaving the loft unchanged, when the base edit fails or no loft is
			// given.
			if (!base.EditLoftOperParameters(loft) || loft == null)
				return false;

			// The tolerance is the smaller of 0.0001 and LoftPrecision. For example, a
			// LoftPrecision of 0.001 gives 0.0001, and 0.00005 gives 0.00005.
			loft.Tolerance = new Parameter(Math.Min(0.0001, LoftPrecision));
			loft.Faces = LoftOperation.FacesType.Split;
			return true;
		}

		protected override IEnumerable<MatchGroup>? GetMatchGroups() =>
			_input.GearData?.WormOutParameters?.WheelSectionMatchPointsList.Select(it => new MatchGroup()
			{
				Items = it
			});
	}
}
