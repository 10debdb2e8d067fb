
/*
 * Holds two model objects, the first and second binding, for derived calculation classes; nothing
 * here reads or checks them, and null is stored as given.
 */
namespace SelroLia.Gears.Plugin.Worm
{
    internal class BaseElementBindingCalculation
    {
        protected readonly SelroLia.Model.ModelObject _firstBinding;
        protected readonly SelroLia.Model.ModelObject _secondBinding;

        public BaseElementBindingCalculation(SelroLia.Model.ModelObject firstBinding, SelroLia.Model.ModelObject secondBinding)
        {
            _firstBinding = firstBinding;
            _secondBinding = secondBinding;
        }
    }
}
