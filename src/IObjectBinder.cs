/*
 * Contract with three boolean queries about how the pinion and gear shafts are bound.
 */
namespace SelroLia.Gears.Plugin
{
    internal interface IObjectBinder
    {
        bool HasSingleOrNoBinding();

        bool IsPinionShaftBound();

        bool IsGearShaftBound();
    }
}
