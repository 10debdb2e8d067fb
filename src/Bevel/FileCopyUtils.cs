/*
 * Copies a prototype file into a folder under the first free numbered name, such as name1.grb and
 * then name2.grb if that exists, falling back to a GUID suffix after 999999 tries.
 */
using System;
using System.IO;

namespace SelroLia.Gears.Plugin.Bevel
{
	internal class FileCopyUtils
	{
		public static string Copy(string targetFolder, string fileName, string source)
		{
			var target = GeneratePath(targetFolder, fileName);
			if (!File.Exists(target))
				File.Copy(source, target);

			return target;
		}

		private static string GeneratePath(string folder, string baseName)
		{
			var name = Path.Combine(folder, baseName);
			for (var i = 1; i < 1000000; i++)
			{
				var fileName = $"{name}{i}.grb";
				if (!File.Exists(fileName))
					return fileName;
			}

			return $"{name}{Guid.NewGuid()}.grb";
		}
	}
}
