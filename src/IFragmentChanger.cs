/*
 * Contract with a Change call that takes gear data and returns a bool, plus Regenerate.
 */
namespace SelroLia.Gears.Plugin
{
    internal interface IFragmentChanger
    {
        bool Change(GearData gearData);

        void Regenerate();
    }
}
