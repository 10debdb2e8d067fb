/*
 * Feeds calculated bevel tooth sections into the shared loft editor. Each section becomes six path
 * segments in a fixed order: bottom arc, the left curves, tip arc, then the right curves.
 */
using System.Collections.Generic;
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Gears.Plugin
{
	internal class BevelLoftEditor : BaseLoftEditor
	{
		protected readonly BevelGearOutParameters Parameters;

		public BevelLoftEditor(Document fragmentDocument, BevelGearOutParameters parameters)
			: base(fragmentDocument)
		{
			Parameters = parameters;

			Sections.AddRange(parameters.Sections.Select(it =>
				new Section()
				{
					Segments = new List<Segment>
					{
						new Segment(it.BottomArcPathSegment1),
						new Segment(it.LeftThrohoidPathSegment2),
						new Segment(it.LeftEvolPathSegment3),
						new Segment(it.TipArcPathSegment4),
						new Segment(it.RightEvolPathSegment5),
						new Segment(it.RightThrohoidPathSegment6)
					}
				}));
		}

		protected override IEnumerable<MatchGroup> GetMatchGroups()
		{
			var matchGroup = new List<MatchGroup>
			{
				new MatchGroup
				{
					// One match group takes the first point of each section's fifth segment; a
					// section whose segment is empty adds no point.
					Items = Parameters.Sections
						.Select(it => it.RightEvolPathSegment5.FirstOrDefault())
						.Where(it => it != null)
						.ToList()
				}
			};
			return matchGroup;
		}
	}
}
