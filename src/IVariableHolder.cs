/*
 * Holders bind to an owning ProxyOperation and upgrade stored data from an older GearProxyVersion
 * to the latest one.
 */
using System.CodeDom;
using SelroLia.Model.Model3D;

namespace SelroLia.Gears.Plugin
{
	internal interface IVariableHolder
	{
		void InitializeHolders(ProxyOperation owner);
		void UpgradeFromOldToLatestVersion(GearProxyVersion oldVersion, ProxyUpgradeArgs deserializerEvents);
	}
}
