/*
 * Holds full paths to the pinion, gear and internal gear prototype files. Each path is built by
 * joining a file name onto the application's prototype directory, and the class offers ready-made
 * path sets for several gear kinds.
 */
namespace SelroLia.Gears.Plugin
{
    using System.IO;

    internal class PrototypesSourcePaths
    {

        public string Pinion { get; }

        public string Gear { get; }

        public string InternalGear { get; }

        /// <summary>
        /// Path.Combine returns the second argument unchanged when it is rooted, so an absolute
        /// file name bypasses the prototype directory.
        /// </summary>
        public PrototypesSourcePaths(string pinion, string gear, string internalGear)
        {
            string prototypesDirectoryPath = Utils.GetApplicationDirectoryPath(Constants.SourcePrototypesRelativePath);

            Pinion = Path.Combine(prototypesDirectoryPath, pinion);
            Gear = Path.Combine(prototypesDirectoryPath, gear);
            InternalGear = Path.Combine(prototypesDirectoryPath, internalGear);
        }

        /// <summary>
        /// In the two-argument form, the pinion file also serves as the internal gear file.
        /// </summary>
        public PrototypesSourcePaths(string pinion, string gear) : this(pinion, gear, pinion)
        {

        }

        /// <summary>
        /// Because of &amp;&amp;, checking stops at the first missing file, so at most one error is
        /// shown, for the first of Pinion, Gear or InternalGear that does not exist.
        /// </summary>
        public bool CheckAlertFragmentsExist()
        {
            return CheckAlertPathExists(Pinion) && CheckAlertPathExists(Gear) && CheckAlertPathExists(InternalGear);
        }

        private static bool CheckAlertPathExists(string path)
        {
            bool exists = File.Exists(path);
            if (!exists)
            {
                AlertUtils.ShowError(Properties.Resources.IDS_PrototypeNotFound + ": " + path);
            }

            return exists;
        }

        /// <summary>
        /// These static presets are built when the class is initialized and resolve their directory
        /// at that point. Bevel uses BevelPinionPrototypePath for all three paths.
        /// </summary>
        public static PrototypesSourcePaths Regular { get; } = new PrototypesSourcePaths(
            Constants.PinionSourceFilename, 
            Constants.GearSourceFilename, 
            Constants.GearInternalSourceFilename);

        public static PrototypesSourcePaths CylindricalAnimation { get; } = new PrototypesSourcePaths(
            Properties.Resources.IDS_Constants_Cylindrical_PinionAnimationPrototypePath,
            Properties.Resources.IDS_Constants_Cylindrical_GearAnimationPrototypePath,
            Properties.Resources.IDS_Constants_Cylindrical_InternalGearAnimationPrototypePath);

        public static PrototypesSourcePaths Chevron { get; } = new PrototypesSourcePaths(
            Constants.ChevronPinionPrototypePath, 
            Constants.ChevronGearPrototypePath, 
            Constants.ChevronGearInternalPrototypePath);

        public static PrototypesSourcePaths Bevel { get; } = new PrototypesSourcePaths(
            Constants.BevelPinionPrototypePath, 
            Constants.BevelPinionPrototypePath);

        public static PrototypesSourcePaths Worm { get; } = new PrototypesSourcePaths(
            Properties.Resources.IDS_Constants_Worm_WormPrototypePath, 
            Properties.Resources.IDS_Constants_Worm_GearPrototypePath);

    }
}
