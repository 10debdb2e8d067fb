/*
 * Opens a gear fragment file and applies gear data to it through a sequence of element changers.
 * DefineGear checks the gear data, the file, the opened document and the front workplane page in
 * turn, and returns null when any check fails. Every failure except null gear data shows an error
 * box. The changers run in order inside one change block, and the first failure cancels the
 * changes. When all succeed, the document is fully regenerated if any changer alters 3D, and
 * partly regenerated otherwise. The open document is then returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SelroLia.Model;
using SelroLia.Gears.Plugin.Properties;
using Document = SelroLia.Model.Document;

namespace SelroLia.Gears.Plugin
{
    internal class GearDocument
    {
        private readonly string _fragmentPath;
        private readonly IEnumerable<IElementChanger> _elementsChangers;

        public GearDocument(string path, IEnumerable<IElementChanger> elementsChangers)
        {
            _fragmentPath = path;
            _elementsChangers = elementsChangers;
        }

        /// <summary>
        /// Convenience overload: the 2D changer runs before the 3D changer.
        /// </summary>
        public GearDocument(string path, Elements2DChanger elements2DChanger, Elements3DChanger elements3DChanger)
            : this(path, new IElementChanger[] { elements2DChanger, elements3DChanger })
        {
        }

        internal Document Edit(GearData gearData)
        {
            return DefineGear(gearData);
        }

        private Document DefineGear(GearData gearData)
        {
            // Null gear data returns null without showing any message.
            if (gearData != null)
            {
                if (File.Exists(_fragmentPath))
                {
                    Document document = Application.OpenDocument(_fragmentPath, false);
                    if (document == null)
                    {
                        AlertUtils.ShowError(Resources.IDS_NotOpenDocumentMsg + ": " + _fragmentPath);
                        return null;
                    }
                    if (GetPageByName(document, Constants.frontWorkplanePageName) != null)
                    {
                        try
                        {
                            document.BeginChanges("");
                            bool isDefinedAll = true;
                            foreach (var each in _elementsChangers)
                            {
                                // The first false result ends the loop. For example, if A returns
                                // true and B returns false, C is never called and the block is
                                // cancelled.
                                isDefinedAll &= each.SetElements(document, gearData);
                                if (!isDefinedAll)
                                {
                                    break;
                                }
                            }
                            if (isDefinedAll)
                            {
                                // If any changer alters 3D, the document gets a full regeneration
                                // and a plain EndChanges. Otherwise it gets a partial regeneration
                                // and EndChanges(false, false).
                                if (_elementsChangers.Where(e => e.Changes3D()).Any())
                                {
                                    document.Regenerate(new RegenerateOptions { Projections = false, Full = true, UpdateAllLinks = false });
                                    document.EndChanges();
                                    return document;
                                }
                                else
                                {
                                    document.Regenerate(new RegenerateOptions() { Projections = false, Full = false, UpdateAllLinks = false });
                                    document.EndChanges(false, false);
                                    return document;
                                }
                            }
                            document.CancelChanges();
                            AlertUtils.ShowError(Resources.IDS_NotDefineObjsParamsMsg);
                        }
                        catch (Exception ex)
                        {
                            // The changes are cancelled, the full exception text is shown, and
                            // null is returned.
                            document.CancelChanges();
                            AlertUtils.ShowError(ex.ToString());
                        }
                    }
                    else
                    {
                        AlertUtils.ShowError(Resources.IDS_NotFoundPageMsg + " : " + Constants.frontWorkplanePageName);
                    }
                }
                else
                {
                    AlertUtils.ShowError(Resources.IDS_NotFoundFileMsg + ": " + _fragmentPath);
                }
            }
            return null;
        }

        private static Page GetPageByName(Document document, string pageName)
        {
            var pages = document.GetPages();
            // Returns the first page whose name matches exactly, or null if none does.
            return pages.Where(page => page.Name == pageName).FirstOrDefault();
        }
    }
}
