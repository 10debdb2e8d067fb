/*
 * Adds no members to BevelMaterial; all of its data and behavior are inherited.
 */
using System.Xml.Serialization;
using SelroLia.Gears.Plugin.Bevel;

namespace SelroLia.Gears.Plugin.Worm
{
    public class WormMaterial : BevelMaterial
    {

    }
}
