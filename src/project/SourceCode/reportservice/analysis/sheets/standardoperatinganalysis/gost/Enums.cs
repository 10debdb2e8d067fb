namespace SelroLia.Gears.Plugin
{

}
