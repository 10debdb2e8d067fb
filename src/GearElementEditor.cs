/*
 * Provides two editing bases for gear prototype documents. BaseGearFragmentEditor opens a fragment
 * file and lets a subclass change it inside one change block. It then regenerates and deletes the
 * queued objects, saves on success or cancels, and closes the document. BaseLoftEditor rewrites a
 * loft operation from a list of Sections: it queues old generated objects for deletion, reuses
 * existing section profiles where possible, adds new ones and rebuilds the match points. Objects
 * it creates carry a text attribute so a later run can recognise them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Model3D.Geometry;
using SelroLia.Model.Model2D;

namespace SelroLia.Gears.Plugin
{
	internal class BaseGearFragmentEditor
	{
		/// <summary>
		/// PrototypePath тут, чтобы не использовать после закрытия документа.
		/// </summary>
		protected readonly PrototypePath Path;
		protected Document FragmentDocument;
		protected readonly List<ModelObject> ObjectsToRegenerate = new List<ModelObject>();
		protected readonly List<ModelObject> ObjectsToDelete = new List<ModelObject>();

		public BaseGearFragmentEditor(PrototypePath path)
		{
			Path = path;
		}

		/// <summary>
		/// A failed open shows an error and returns false before any change block starts. The
		/// result is true only if SetElementsParameters succeeds and GetResultFromDocumentErrors
		/// accepts the EndChanges result.
		/// </summary>
		public bool Edit()
		{
			FragmentDocument = Path.FileLink != null
				? Application.OpenDocument(Path.FileLink, false)
				: Application.OpenDocument(Path.Path, false);
			if (FragmentDocument == null)
			{
				AlertUtils.ShowError(Properties.Resources.IDS_NotOpenDocumentMsg + ": " + Path.Path);
				return false;
			}

			FragmentDocument.BeginChanges(Properties.Resources.IDS_EditGearFragments);
			var result = SetElementsParameters();
			if (result)
			{
				OnBeforeEndChanges(FragmentDocument);
				var changesResult = FragmentDocument.EndChanges(true);
				result = GetResultFromDocumentErrors(changesResult);
			}
			if (result)
				FragmentDocument.Save();
			else
				FragmentDocument.CancelChanges();

			FragmentDocument.Close();

			return result;
		}

		/// <summary>
		/// Runs inside the change block after SetElementsParameters, so the regeneration and
		/// deletions become part of the saved changes.
		/// </summary>
		protected virtual void OnBeforeEndChanges(Document document)
		{
			foreach (var modelObject in ObjectsToRegenerate)
				modelObject.Regenerate(true);

			document.DeleteObjects(new ObjectArray(ObjectsToDelete), new DeleteOptions(true));
		}

		/// <summary>
		/// Both defaults report success; subclasses override them to make the edit and to judge the
		/// EndChanges result.
		/// </summary>
		protected virtual bool SetElementsParameters() => true;

		protected virtual bool GetResultFromDocumentErrors(ChangesResult changesResult) => true;
	}
}

namespace SelroLia.Gears.Plugin
{
	internal class BaseLoftEditor
	{
		/// <summary>
		/// IsGeneratedObject tests for this attribute when deciding what to delete.
		/// </summary>
		protected virtual string GeneratedAttribName => "TFGearsPluginBevelToothElement";

		public virtual string LoftOperName => "ToothPath";

		public virtual string LoftOperAtrName => "TFGearsPluginBevelToothPath";

		public int? ProfileSectionDegree { get; set; }

		protected Document Document { get; }

		public List<ModelObject> ObjectsToDelete { get; } = new List<ModelObject>();

		public List<Section> Sections { get; set; } = new List<Section>();

		public double LoftPrecision { get; set; } = 0.000001;

		protected BaseLoftEditor(Document document)
		{
			Document = document;
		}

		/// <summary>
		/// Stops at the first failing step and returns false without undoing earlier steps. Old
		/// generated nodes are queued before CreateProfiles, so objects created in this run are not
		/// among them.
		/// </summary>
		internal bool Run()
		{
			if (Sections.Count == 0)
				return false;

			var loft = FindLoftOperation();
			if (loft == null)
				return false;

			if (!EditLoftOperParameters(loft))
				return false;

			MarkOldLoftMatchNodesForDeletion();

			if (!CreateProfiles(loft))
				return false;

			return true;
		}

		private void MarkOldLoftMatchNodesForDeletion()
		{
			var items = Document3D.GetNodes3D(Document)
				.Where(IsGeneratedObject)
				.ToList();
			ObjectsToDelete.AddRange(items);
		}

		protected void MarkGeneratedObjectByAttr(Object3D node3D)
		{
			node3D.GetAttributes().SetTextAttribute(GeneratedAttribName, "1");
		}

		protected bool IsGeneratedObject(ModelObject modelObject)
		{
			return modelObject.GetAttributes().HaveAttribute(GeneratedAttribName);
		}

		/// <summary>
		/// The name is used only when no object has the attribute.
		/// </summary>
		protected LoftOperation FindLoftOperation()
		{
			var result = Document.GetObjectByAttribute<LoftOperation>(LoftOperAtrName);
			return result ?? Document.GetObjectByName(LoftOperName) as LoftOperation;
		}

		protected virtual bool EditLoftOperParameters(LoftOperation loft)
		{
			if (loft == null)
				return false;

			loft.SectionAutoReverse = false;
			loft.Tolerance = new Parameter(LoftPrecision);
			return true;
		}

		/// <summary>
		/// Empties every match, keeps only the first, trims surplus sections and prepares one
		/// profile per input section. It then keeps the leading loft sections that already hold
		/// their prepared profile and replaces the rest. Example: with 3 loft sections and 4
		/// inputs, where section 2 needed a new profile, firstNew is 2, so section 2 is removed and
		/// inputs 2 and 3 are added.
		/// </summary>
		private bool CreateProfiles(LoftOperation loft)
		{
			for (var i = loft.CountMatches() - 1; i >= 0; i--)
			{
				var match = loft.GetMatch(i);
				if (match != null)
				{
					// Removing index 0 once per element empties the match whatever its count.
					for (var j = match.CountElements() - 1; j >= 0; j--)
						match.RemoveElement(0);

					if (i != 0)
						loft.RemoveMatch(i);
				}
			}

			RemoveExcessLoftSections(loft);

			var preparedElements = PrepareLoftElements(loft);

			var sectionCount = loft.CountSections();
			// Starting at sectionCount means that when every existing section already matches,
			// nothing is removed and only the extra inputs are added.
			var firstNew = sectionCount;
			for (var i = 0; i < sectionCount; i++)
			{
				var existing = loft.GetSection(i);
				if (existing.CountElements() != 1 ||
					!ReferenceEquals(existing.GetElement(0).Owner, preparedElements[i].Profile))
				{
					firstNew = i;
					break;
				}
			}

			for (var i = sectionCount - 1; i >= firstNew; i--)
				loft.RemoveSection(i);

			for (var i = firstNew; i < Sections.Count; i++)
				loft.AddSection(preparedElements[i].Profile.Geometry.Sheet);

			AddLoftMatches(loft);

			return true;
		}

		/// <summary>
		/// Adds matches until there is one per group, then puts a new generated coordinate node for
		/// each group point into the match with the same index, in group order.
		/// </summary>
		private void AddLoftMatches(LoftOperation loftOperation)
		{
			var matchGroup = GetMatchGroups()
				.Select(it => it)
				.ToList();
			if (matchGroup.Count == 0)
				return;

			for (var i = loftOperation.CountMatches(); i < matchGroup.Count; i++)
				loftOperation.AddMatch();

			var index = -1;
			foreach (var group in matchGroup)
			{
				index++;
				var loftMatch = loftOperation.GetMatch(index);

				if (loftMatch == null)
					continue;

				var subIndex = -1;
				foreach (var item in group.Items)
				{
					subIndex++;
					var point = new CoordinateNode3D(Document)
					{ X = item.X, Y = item.Y, Z = item.Z };
					MarkGeneratedObjectByAttr(point);
					var loftMatchItem = new LoftOperation.NodePoint(point);

					loftMatch.AddElement(subIndex, loftMatchItem);
				}
			}
		}

		/// <summary>
		/// Removes sections beyond the input count, from the end. A removed section's profile and
		/// its pipe path are queued for deletion only when the profile carries the generated
		/// attribute.
		/// </summary>
		private void RemoveExcessLoftSections(LoftOperation loft)
		{
			var metaCount = Sections.Count;
			for (var i = loft.CountSections() - 1; i >= metaCount; i--)
			{
				var section = loft.GetSection(i);
				if (section.CountElements() == 1)
				{
					var profile = (section.GetElement(0).Owner as WireGeometryProfile);
					if (profile != null)
					{
						if (IsGeneratedObject(profile))
							ObjectsToDelete.Add(profile);

						var path = profile.Path as PipePath3D;
						if (path != null && IsGeneratedObject(profile))
							ObjectsToDelete.Add(path);
					}
				}

				loft.RemoveSection(i);
			}
		}

		/// <summary>
		/// Returns exactly one entry per input section, in order: either the reused profile with
		/// its path rewritten, or a new generated path and profile. CreateProfiles relies on this
		/// index match.
		/// </summary>
		private List<LoftSectionElements> PrepareLoftElements(LoftOperation loft)
		{
			var loftSectionsCount = loft.CountSections();
			var loftSectionElementsList = new List<LoftSectionElements>();
			for (var i = 0; i < Sections.Count; i++)
			{
				var section = Sections[i];
				var elements = new LoftSectionElements();
				if (i >= loftSectionsCount || !EditExistingSection(loft, i, elements, section, loftSectionElementsList))
				{
					var path = new PipePath3D(Document);
					MarkGeneratedObjectByAttr(path);
					EditProfilePath(path, section);

					var profile = new WireGeometryProfile(Document) { Path = path };
					MarkGeneratedObjectByAttr(profile);

					elements.Path = path;
					elements.Profile = profile;
					loftSectionElementsList.Add(elements);
				}
			}

			return loftSectionElementsList;
		}

		/// <summary>
		/// Reuse needs a single element owned by a WireGeometryProfile on a PipePath3D; Reverse is
		/// cleared even when reuse then fails.
		/// </summary>
		private bool EditExistingSection(LoftOperation loft, int i, LoftSectionElements elements, Section sectionInput,
			List<LoftSectionElements> loftSectionElementsList)
		{
			var section = loft.GetSection(i);
			section.Reverse = false;

			if (section.CountElements() != 1)
				return false;

			var profile = section.GetElement(0).Owner as WireGeometryProfile;
			if (profile == null)
				return false;

			var path = profile.Path as PipePath3D;
			if (path == null)
				return false;

			elements.Path = path;
			EditProfilePath(path, sectionInput);
			elements.Profile = profile;
			loftSectionElementsList.Add(elements);

			return true;
		}

		/// <summary>
		/// Sets one circular segment per input segment. Once one segment edit fails, the
		/// short-circuit skips the rest, and EndEdit runs even if an edit throws.
		/// </summary>
		private bool EditProfilePath(PipePath3D path, Section section)
		{
			var editor = new PipePathEditor(path);
			editor.BeginEdit();
			editor.Resize(section.Segments.Count, SegmentPipePathType.Circular);
			if (editor.GetNumSegments() != section.Segments.Count)
				return false;

			var result = true;
			try
			{
				for (var i = 0; i < editor.GetNumSegments(); i++)
					result = result && editor.EditSegment(i, section.Segments[i].Points, ProfileSectionDegree);
			}
			finally
			{
				editor.EndEdit();
			}

			return result;
		}

		/// <summary>
		/// With no groups, AddLoftMatches returns at once; BevelLoftEditor supplies one.
		/// </summary>
		protected virtual IEnumerable<MatchGroup> GetMatchGroups() => Enumerable.Empty<MatchGroup>();

		internal class Segment
		{
			public List<Point3D> Points { get; set; } = new List<Point3D>();

			public Segment()
			{
			}

			public Segment(List<Point3D> points)
			{
				Points = points;
			}
		}

		internal class Section
		{
			public List<Segment> Segments { get; set; } = new List<Segment>();

			public Section()
			{
			}
		}

		protected class LoftSectionElements
		{
			public PipePath3D Path { get; set; }
			public WireGeometryProfile Profile { get; set; }
		}

		protected class MatchGroup
		{
			public List<Point3D> Items { get; set; } = new List<Point3D>();
		}
	}
}
