/*
 * Describes one fragment file as an item that holds the file's page data. NewInstance checks that
 * the file exists and opens it as a fragment document. It copies each page's rank, name and
 * rectangle into PageInfo records, then closes the document. The item keeps only these copied
 * values plus the display name, file path, full name and tooth type, so the document does not stay
 * open. Each failure path shows an error through AlertUtils and returns null, so callers must
 * check the result.
 */
#region Using Derectives

using System;
using System.Collections.Generic;
using System.Linq;
using SelroLia.Drawing;
using SelroLia.Model.Model3D;
using Path = System.IO.Path;
using File = System.IO.File;
using Application = SelroLia.Application;
using Drawing = SelroLia.Drawing;

#endregion

namespace SelroLia.Gears.Plugin
{
    using SelroLia;
    using SelroLia.Drawing;
    using SelroLia.Model;
    using SelroLia.Model.Model3D;

    class FragmentPageItem
    {
        /// <summary>
        /// Snapshot of one page of the fragment document, filled from the page's Rank, Name and
        /// Rectangle.
        /// </summary>
        public class PageInfo
        {
            public uint PageIndex
            {
                get;
                set;
            }

            public string FragmentName
            {
                get;
                set;
            }

            public Rectangle PageBounds
            {
                get;
                set;
            }
        }

        public IEnumerable<PageInfo> Pages { get; set; }

        public ToothType ToothType { get; set; }

        public string Name
        {
            get;
            set;
        }

        public string FullFragmentPath
        {
            get;
            set;
        }

        public string FullPsName
        {
            get;
            set;
        }

        public bool IsSecondColumVisible
        {
            get;
            set;
        } 

        public FragmentPageItem() { }

        /// <summary>
        /// Pages is assigned by reference, so the copy shares the same page sequence, and
        /// IsSecondColumVisible keeps its default false.
        /// </summary>
        public FragmentPageItem(FragmentPageItem item)
        {
            this.Pages = item.Pages;
            this.Name = item.Name;
            this.FullFragmentPath = item.FullFragmentPath;
            this.FullPsName = item.FullPsName;
            this.ToothType = item.ToothType;
        }


        /// <summary>
        /// Returns null when the file is missing, when the document cannot be opened, or when
        /// reading its pages throws; an error message is shown first in each case.
        /// </summary>
        internal static FragmentPageItem NewInstance(Fragment3D pinion, string fullName, ToothType toothType)
        {
            var FullPathToFragmentFile = pinion.FullFilePath;

            if (!File.Exists(FullPathToFragmentFile))
            {
                AlertUtils.ShowError(Properties.Resources.IDS_NotFoundFileMsg +  ": "+ FullPathToFragmentFile);
                return null;
            }

            var docFragment = Application.OpenFragmentDocument(FullPathToFragmentFile, Control: false, NotifyOpen: false);

            if (docFragment == null)
            {
                AlertUtils.ShowError(Properties.Resources.IDS_NotOpenDocumentMsg + ": "+ FullPathToFragmentFile);
                return null;
            }
            try
            {
                // ToList reads all pages here, before the finally block closes the document; a
                // lazy Select would otherwise be enumerated only after the document was closed.
                var pages = docFragment.GetPages().Select(x => new PageInfo() { PageIndex = x.Rank, FragmentName = x.Name, PageBounds = x.Rectangle}).ToList();
                var fGCPageItem = new FragmentPageItem()
                {
                    Pages = pages,
                    Name = pinion.DisplayName ?? "",
                    FullFragmentPath = pinion.FullFilePath,
                    FullPsName = fullName,
                    ToothType = toothType,
                    IsSecondColumVisible = false
                };
                return fGCPageItem;
            }
            catch (Exception ex)
            {
                AlertUtils.ShowError(ex.ToString());
            }
            finally
            {
                // Runs on both the success path and the exception path; the IsDisposed check skips
                // Close for a document that is already disposed.
                if (!docFragment.IsDisposed)
                {
                    docFragment.Close();
                }
                    
            }
            return null;
        }
    }
}
