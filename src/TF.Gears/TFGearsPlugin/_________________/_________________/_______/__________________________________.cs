using SelroLia.Model;
using SelroLia.Model.Model2D;

namespace SelroLia.Gears.Plugin
{
}
