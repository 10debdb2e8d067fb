/*
 * Decides which fragment files the pinion and the gear of a pair use, copying prototype files into
 * the target directory when a side has no fragment yet. Generate either copies prototypes for the
 * requested build type, or takes the file paths of existing 3D fragments and copies only the
 * missing sides. Each copy gets a numbered name one above the highest number already used with its
 * prefix in that directory, and an existing file is never overwritten. The Pinion and Gear
 * properties hold the resulting paths.
 */
using System;
using System.IO;

using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
    internal class FragmentPaths
    {
        /// <summary>
        /// Used only through its directory, so the file name part of this path plays no role.
        /// </summary>
        private string _fragmentTargetPath;
        private string _fragmentSourcePath;

        internal string Pinion { get; set; }
        internal string Gear { get; set; }

        public FragmentPaths(string path)
        {
            _fragmentTargetPath = path;
            _fragmentSourcePath = Utils.GetApplicationDirectoryPath(Constants.SourcePrototypesRelativePath);
        }

        /// <summary>
        /// When neither side has a value, prototypes are copied according to the pair's
        /// BuildType3D. Otherwise each side keeps its existing fragment's path, and a side without
        /// one gets a fresh prototype unless the build type excludes it. BuildType3D.Gear skips the
        /// pinion and BuildType3D.Pinion skips the gear.
        /// </summary>
        internal bool Generate(GearPair gearPair)
        {
            if (gearPair.Pinion.GetValue() == null && gearPair.Gear.GetValue() == null)
            {
                if (!CopyPrototypes(gearPair.Parameters.Type, gearPair.Parameters.BuildType3D))
                    return false;
            }
            else
            {
                // A value that is not a Fragment3D, or a fragment with a null path, gives an empty
                // string, which the checks below treat as missing.
                Pinion = (gearPair.Pinion.GetValue() as SelroLia.Model.Model3D.Fragment3D)?.FullFilePath ?? "";
                Gear = (gearPair.Gear.GetValue() as SelroLia.Model.Model3D.Fragment3D)?.FullFilePath ?? "";
                BuildType3D buildType3D = gearPair.Parameters.BuildType3D;
                if (Pinion == "" && buildType3D != BuildType3D.Gear && !CopyPrototypes(gearPair.Parameters.Type, BuildType3D.Pinion))
                    return false;
                if (Gear == "" && buildType3D != BuildType3D.Pinion && !CopyPrototypes(gearPair.Parameters.Type, BuildType3D.Gear))
                    return false;
            }

            return true;
        }

        internal string ResolvePath(string fileName)
        {
            return Path.Combine(_fragmentSourcePath, fileName);
        }

        /// <summary>
        /// All three prototype files must exist even when only one is copied. A missing one shows
        /// an alert with its path and returns false before anything is copied. Any exception while
        /// copying is caught and reported as false.
        /// </summary>
        internal bool CopyPrototypes(Type gearingType, BuildType3D buildType3D)
        {
            string pinionSource = Path.Combine(_fragmentSourcePath, Constants.PinionSourceFilename);
            string gearSource = Path.Combine(_fragmentSourcePath, Constants.GearSourceFilename);
            string gearInternalSource = Path.Combine(_fragmentSourcePath, Constants.GearInternalSourceFilename);

            if (!CheckFragmentExists(pinionSource) || !CheckFragmentExists(gearSource) || !CheckFragmentExists(gearInternalSource))
                return false;

            try
            {
                // None copies both sides, while Pinion and Gear copy one side each. Any other
                // value copies nothing yet still returns true.
                if (buildType3D == BuildType3D.None || buildType3D == BuildType3D.Pinion)
                {
                    Pinion = GenerateTargetFragmentPath(Constants.PinionPrototypeFilePrefix);
                    if (!File.Exists(Pinion))
                        File.Copy(pinionSource, Pinion);
                }

                if (buildType3D == BuildType3D.None || buildType3D == BuildType3D.Gear)
                {
                    Gear = GenerateTargetFragmentPath(Constants.GearPrototypeFilePrefix);
                    string gearSourse;
                    // Only External gearing uses the external gear prototype; every other gearing
                    // type copies the internal one.
                    if (gearingType == Type.External)
                    {
                        gearSourse = gearSource;
                    }
                    else
                    {
                        gearSourse = gearInternalSource;
                    }

                    if (!File.Exists(Gear))
                        File.Copy(gearSourse, Gear);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private string GenerateTargetFragmentPath(string prototypePrefix)
        {
            string fragmentFilename = GetNextFragmentFilename(prototypePrefix);

            return Path.Combine(Path.GetDirectoryName(_fragmentTargetPath), fragmentFilename);
        }

        private bool CheckFragmentExists(string fragmentPath)
        {
            bool result = File.Exists(fragmentPath);

            if (!result)
                AlertUtils.ShowError($"{SelroLia.Gears.Plugin.Properties.Resources.IDS_NotFoundFileMsg}: {fragmentPath}");

            return result;
        }

        /// <summary>
        /// Returns the prefix, then the highest number found plus one, then .grb. It counts only
        /// files with a .grb extension, compared case-sensitively, whose names contain the prefix.
        /// The number is whatever follows the first occurrence of the prefix, and text that does
        /// not parse counts as 0. For example, for prefix P with P1.grb and P3.grb present the
        /// result is P4.grb, and a directory with no matching file gives P1.grb.
        /// </summary>
        internal string GetNextFragmentFilename(string fragmentPrefix)
        {
            var files = Directory.GetFiles(Path.GetDirectoryName(_fragmentTargetPath));

            int currentNumber = 1;
            foreach (var file in files)
            {
                if (Path.GetFileName(file).Contains(fragmentPrefix) &&
                    Path.GetExtension(file) == ".grb")
                {
                    string name = Path.GetFileNameWithoutExtension(file);
                    int prefixIndex = name.IndexOf(fragmentPrefix);
                    if (prefixIndex != -1)
                    {
                        int.TryParse(name.Substring(prefixIndex + fragmentPrefix.Length), out var number);
                        if (currentNumber <= number)
                            currentNumber = number + 1;
                    }
                }
            }

            return fragmentPrefix + currentNumber.ToString() + ".grb";
        }
    }
}
