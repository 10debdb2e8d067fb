/*
 * Static helpers used across the plugin. They cover tolerance comparison and culture-independent
 * formatting of doubles, loading icons and other embedded resources by name from this assembly,
 * setting a WPF window's owner to the host main window, comparing memory streams, and small
 * numeric conversions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SelroLia.Dialogs;
using FormsIcon = System.Drawing.Icon;

namespace SelroLia.Gears.Plugin
{
    internal static class Utils
    {
        public static bool DoublesAreEqual(this double d1, double d2)
        {
            // Uses a strict absolute tolerance of 1e-05, so 1.000004 equals 1 but two values
            // 0.00002 apart do not.
            if (Math.Abs(d1 - d2) < 1e-05)
            {
                return true;
            }
            else return false;
        }

        /// <summary>Число конечно (не NaN и не бесконечность)</summary>
        public static bool IsValid(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        internal static ImageSource LoadImageSource(string iconName)
        {
            // Goes through the 32x32 icon from LoadFormsIcon and converts its handle into a WPF
            // image of the whole icon.
            return Imaging.CreateBitmapSourceFromHIcon(LoadFormsIcon(iconName).Handle,
                Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        internal static void SetSelroLiaDefaultOwner(Window window)
        {
            var mainWindow = SelroLia.Application.ActiveMainWindow;
            // Without an active main window, the owner is left unset.
            if (mainWindow != null)
                new WindowInteropHelper(window).Owner = mainWindow.Handle;
        }

        public static bool DoublesAreEqual(double d1, double d2, double precision)
        {
            if (Math.Abs(d1 - d2) < precision)
            {
                return true;
            }
            else return false;
        }

        public static string ToString(double number)
        {
            return number.ToString(CultureInfo.InvariantCulture);
        }

        public static string ToString(double number, int precision)
        {
            // Rounds before formatting. For example, 2.345678 with precision 2 gives 2.35, written
            // with a dot under any current culture.
            var result = Math.Round(number, precision);

            return result.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Загрузка иконки приложения
        /// </summary>
        internal static Icon LoadIcon(string name, int width, int height)
        {
            // The resource name is built as SelroLia.Gears.Plugin.Resources.{name}.ico, so the
            // name must match the embedded resource exactly.
            Icon result = new Icon(new FormsIcon(typeof(Utils).Assembly.GetManifestResourceStream(
                $"SelroLia.Gears.Plugin.Resources.{name}.ico"), width, height));
           
            return result;
        }

        /// <summary>
        /// Загрузка иконки приложения
        /// </summary>
        internal static Icon LoadIcon(string name)
        {
            // Uses the same resource lookup as the overload above, with a fixed size of 24x24.
            Icon result = new Icon(new FormsIcon(typeof(Utils).Assembly.GetManifestResourceStream(
                $"SelroLia.Gears.Plugin.Resources.{name}.ico"), 24, 24));
            
            return result;
        }

        internal static Stream LoadIconStream(string name)
        {
            Stream result = (typeof(Utils).Assembly.GetManifestResourceStream(
                $"SelroLia.Gears.Plugin.Resources.{name}.ico"));

            return result;
        }

        internal static FormsIcon LoadFormsIcon(string name)
        {
            var icon = new FormsIcon(typeof(Utils).Assembly.GetManifestResourceStream(
                    $"SelroLia.Gears.Plugin.Resources.{name}.ico"),
                32, 32);
            return icon;
        }

        internal static bool EqualsStreams(MemoryStream ms1, MemoryStream ms2)
        {
            // Streams of different lengths return false early. Otherwise both whole buffers are
            // copied and compared byte by byte, whatever the stream positions are.
            if (ms1.Length != ms2.Length)
                return false;
            byte[] b1 = ms1.ToArray();
            byte[] b2 = ms2.ToArray();

            return b1.SequenceEqual(b2);
        }

        /// <summary>
        /// Получить путь к папке, где лежит запущенный модуль.
        /// </summary>
        /// <param name="filename"> Имя файла, добавляемое к пути.</param>
        internal static string GetApplicationDirectoryPath(string filename = "")
        {
            string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // A null or empty filename returns the directory itself.
            if (!string.IsNullOrEmpty(filename))
            {
                path = System.IO.Path.Combine(path, filename);
            }
            return path;
        }
        
        // Подробнее см.https://stackoverflow.com/a/56570339/9055221
        public static IEnumerable<(T item, int index)> WithIndex<T>(this IEnumerable<T> self) 
            => self?.Select((item, index) => (item, index)) ?? new List<(T item, int index)>();
        
        public static double RadiansToDegree(double angle)
        {
            // For example, an angle of π gives 180.
            return angle * 180.0 / System.Math.PI;
        }

        public static Stream ProvideResourceStream(string resourceName, string extension = "txt")
        {
            // The extension defaults to txt, so the name report resolves to
            // SelroLia.Gears.Plugin.Resources.report.txt.
            return typeof(Utils).Assembly.GetManifestResourceStream(
                $"SelroLia.Gears.Plugin.Resources.{resourceName}.{extension}");
        }

        
    }
}
