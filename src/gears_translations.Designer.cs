namespace SelroLia.Gears.Plugin
{
    using System.ComponentModel;

    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class gears_translations
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal gears_translations()
        {
        }

        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("SelroLia.Gears.Plugin.gears-translations", typeof(gears_translations).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Оформление.
        /// </summary>
        internal static string Gears_ribbon_group_decoration
        {
            get
            {
                return ResourceManager.GetString("Gears:ribbon.group.decoration", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Механизмы передачи крутящего момента.
        /// </summary>
        internal static string Gears_ribbon_group_mechanisms
        {
            get
            {
                return ResourceManager.GetString("Gears:ribbon.group.mechanisms", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Цилиндрические передачи.
        /// </summary>
        internal static string Gears_ribbon_group_spur
        {
            get
            {
                return ResourceManager.GetString("Gears:ribbon.group.spur", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Передачи.
        /// </summary>
        internal static string Gears_ribbon_tab
        {
            get
            {
                return ResourceManager.GetString("Gears:ribbon.tab", resourceCulture);
            }
        }
    }
}
