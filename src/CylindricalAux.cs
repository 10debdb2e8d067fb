/*
 * Asks whether to convert prototypes only for build version V_2018; for any other version it
 * returns false without showing the question.
 */
using System.Xml.Serialization;
using SelroLia.Gears.Plugin.Properties;

namespace SelroLia.Gears.Plugin
{
	internal class CylindricalCheck
	{
		internal static bool AskUpdatePrototypes( CylindricalBuildVersion buildVersion )
		{
			return buildVersion == CylindricalBuildVersion.V_2018 && AlertUtils.ShowQuestion( Resources.IDS_Cylindrical_ConvertPrototypesMessage );
		}
	}
}
