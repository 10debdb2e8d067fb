/*
 * Collects the ids of changed gear operations in one shared instance. RebuildFragments refreshes
 * those fragment pairs and regenerates the document when the rebuild-on-undo setting is on.
 */
using System.Collections.Generic;
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
	internal class FragmentBuildManager
	{
		public static FragmentBuildManager Instance { get; } = new FragmentBuildManager();
		private HashSet<ObjectId> _ids = new HashSet<SelroLia.Model.ObjectId>();

		private FragmentBuildManager()
		{
		}

		public void AddChanged(ExternalOperation operation)
		{
			_ids.Add(operation.ObjectId);
		}

		public void RebuildFragments(TFGearsPlugin plugin, Document doc)
		{
			if (Settings.Instance.RebuildGearingOnUndo && _ids.Any())
			{
				var refresher = new GearingsRefresher(plugin, doc);
				refresher.RefreshFragmentPairsById(_ids);
				doc.Regenerate(new RegenerateOptions { UpdateAllLinks = true });
			}
			// Ids are cleared even when the setting is off, so changes recorded then are never
			// replayed later.
			_ids.Clear();
		}
	}
}
