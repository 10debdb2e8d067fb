/*
 * Builds the four symbol prototype paths once at type initialization, under
 * Constants.SourcePrototypesRelativePath in the application directory, and reports whether all of
 * them exist on disk.
 */
using System.IO;

namespace SelroLia.Gears.Plugin
{
    internal class SymbolDrawingGearFile
    {
        public static string Gear { get; } = GetPrototypePath(Constants.SymbolDrawingGearFileName);
        public static string InternalGear { get; } = GetPrototypePath(Constants.SymbolDrawingGearInternalFileName);
        public static string Gearing { get; } = GetPrototypePath(Constants.SymbolDrawingGearingFileName);
        public static string InternalGearing { get; } = GetPrototypePath(Constants.SymbolDrawingGearingInternalFileName);

        public static bool HasPrototypes()
        {
            // A false result means at least one of the four prototype files is not on disk.
            return File.Exists(Gear)
                && File.Exists(InternalGear)
                && File.Exists(Gearing)
                && File.Exists(InternalGearing);
        }

        private static string GetPrototypePath(string filePath)
        {
            return Utils.GetApplicationDirectoryPath(Path.Combine(Constants.SourcePrototypesRelativePath, filePath));
        }
    }
}
