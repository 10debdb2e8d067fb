/*
 * Loads assemblies the runtime cannot find from the folder of the executing assembly. Initialize
 * records that folder once and subscribes AssemblyResolve, which maps a requested name to a file
 * in it.
 */
using System;
using System.IO;
using System.Reflection;

namespace SelroLia.Gears.Plugin
{
    internal class AssemblyResolver
    {
        private static string _folder = null;

        public static void Initialize()
        {
            // A non-null folder marks the handler as already subscribed, so repeated calls add no
            // second handler.
            if (_folder != null)
                return;
            _folder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolve;
        }

        static Assembly AssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                var name = args.Name;
                var index = name.IndexOf(",");
                if (index > 0)
                    name = name.Substring(0, index);
                if (!name.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
                    name = name + ".dll";
                var path = Path.Combine(_folder, name);
                if (File.Exists(path))
                    return Assembly.LoadFile(path);
            }
            catch (Exception) { }
            // Any exception and any missing file give null, leaving the request to other handlers
            // or to the runtime's load failure.
            return null;
        }
    }
}
