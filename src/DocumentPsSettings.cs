/*
 * Keeps four product-structure settings, for spur, bevel, worm and worm wheel, and stores each as
 * a base64 text attribute on a ProductStructure under a fixed attribute name. Load reads all four,
 * leaving null for any that is missing or empty, and reports whether all four were found.
 * LoadDefaults then fills only the nulls from clones of the global Settings.Instance values. Save
 * and Clone call methods on all four properties, so every one must be set first, for example by
 * running LoadDefaults after Load.
 */
namespace SelroLia.Gears.Plugin
{
    public class DocumentPsSettings
    {
        /// <summary>
        /// These names are the attribute keys used by both Save and Load. Renaming one makes Load
        /// return null for that entry in documents saved earlier.
        /// </summary>
        public static readonly string PsSpurSettingsAttrib = "PsSettings";
        public static readonly string PsBevelSettingsAttrib = "PsBevelSettings";
        public static readonly string PsWormSettingsAttrib = "PsWormSettings";
        public static readonly string PsWormWheelSettingsAttrib = "PsWormWheelSettings";
        internal ProductStructureSettings Spur { get; set; }
        internal ProductStructureSettings Bevel { get; set; }
        internal ProductStructureSettings Worm { get; set; }
        internal ProductStructureSettings WormWheel { get; set; }

        /// <summary>
        /// Always returns true. ToBase64String is called on every property, so none may be null.
        /// </summary>
        internal bool Save(SelroLia.Model.ProductStructure ps)
        {
            ps.GetAttributes().SetTextAttribute(PsSpurSettingsAttrib, Spur.ToBase64String());
            ps.GetAttributes().SetTextAttribute(PsBevelSettingsAttrib, Bevel.ToBase64String());
            ps.GetAttributes().SetTextAttribute(PsWormSettingsAttrib, Worm.ToBase64String());
            ps.GetAttributes().SetTextAttribute(PsWormWheelSettingsAttrib, WormWheel.ToBase64String());

            return true;
        }

        /// <summary>
        /// Overwrites all four properties, including with null when an attribute is missing.
        /// </summary>
        internal bool Load(SelroLia.Model.ProductStructure ps)
        {
            var attribs = ps.GetAttributes();

            Spur = LoadSettingsFromAttrib(attribs, PsSpurSettingsAttrib);
            Bevel = LoadSettingsFromAttrib(attribs, PsBevelSettingsAttrib);
            Worm = LoadSettingsFromAttrib(attribs, PsWormSettingsAttrib);
            WormWheel = LoadSettingsFromAttrib(attribs, PsWormWheelSettingsAttrib);

            // Returns false if any entry is missing, but the entries that were found stay
            // assigned.
            return Spur != null && Bevel != null && Worm != null && WormWheel != null;
        }

        /// <summary>
        /// Returns null for an absent or empty attribute, which lets LoadDefaults tell which
        /// entries need defaults.
        /// </summary>
        private static ProductStructureSettings LoadSettingsFromAttrib(
            SelroLia.Model.ModelAttributes attribs, string attribName)
        {
            var serSetting = attribs.GetTextAttribute(attribName);
            if (!string.IsNullOrEmpty(serSetting))
            {
                return ProductStructureSettings.FromBase64String(serSetting);
            }

            return null;
        }

        /// <summary>
        /// Calls Clone on each of the four settings, so all must be non-null.
        /// </summary>
        public DocumentPsSettings Clone()
        {
            return new DocumentPsSettings
            {
                Spur = Spur.Clone(),
                Bevel = Bevel.Clone(),
                Worm = Worm.Clone(),
                WormWheel = WormWheel.Clone()
            };
        }

        /// <summary>
        /// Replaces only null entries, so values loaded from the document are kept. Worm and
        /// WormWheel both come from WormSettings, one from ProductStructure and one from
        /// ProductStructureWheel.
        /// </summary>
        public void LoadDefaults()
        {
            if (Spur == null)
            {
                Spur = Settings.Instance.ProductStructure.Clone();
            }

            if (Bevel == null)
            {
                Bevel = Settings.Instance.BevelSettings.ProductStructure.Clone();
            }

            if (Worm == null)
            {
                Worm = Settings.Instance.WormSettings.ProductStructure.Clone();
            }

            if (WormWheel == null)
            {
                WormWheel = Settings.Instance.WormSettings.ProductStructureWheel.Clone();
            }
        }
    }
}
