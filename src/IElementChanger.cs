/*
 * Contract that puts gear data into a fragment document, plus a separate Changes3D boolean query.
 */
using SelroLia.Model;

namespace SelroLia.Gears.Plugin
{
    interface IElementChanger
    {
        bool SetElements(Document fragmentDocument, GearData gearData);

        bool Changes3D();
    }
}
