// Stand-in for the SelroLia CAD host API (not the real host): a value a fragment gives to a variable of its file.

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Значение, которое фрагмент задаёт переменной своего файла.
    /// </summary>
    public class FragmentVariableValue
    {
        private readonly FragmentLink _link;

        internal FragmentVariableValue(FragmentLink link, string name)
        {
            _link = link;
            Name = name;
        }

        /// <summary>
        /// Имя переменной файла фрагмента.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Значение переменной во фрагменте (по умолчанию — значение в файле фрагмента).
        /// </summary>
        public Parameter RealValue
        {
            get => _link.GetValue(Name);
            set => _link.SetValue(Name, value);
        }
    }
}
