/*
 * Groups two selection controls for ISO permissible pits, one for the pinion and one for the gear.
 */
using System.Windows;
using System.Windows.Controls;
using SelroLia;
using SelroLia.Command;
using SelroLia.Model;
using SelroLia.Model.Model3D;
using SelroLia.Model.Units;

namespace SelroLia.Gears.Plugin
{
	class IsoPitsPermissableGroupPair
	{
		public IsoPitsPermissibleSelectControl Pinion { get; set; }
		public IsoPitsPermissibleSelectControl Gear { get; set; }
	}
}
