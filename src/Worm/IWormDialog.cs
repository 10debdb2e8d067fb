/*
 * Worm dialog pages refresh from a WormDialogHandler and report the BaseControl that owns them.
 */
namespace SelroLia.Gears.Plugin.Worm
{
	internal interface IWormDialog
	{
		void UpdateData(WormDialogHandler dialogHandler);

		/// <summary>Возвращает компонент - владелец.</summary>
		/// <returns>Компонент - владелец.</returns>
		SelroLia.Dialogs.BaseControl GetParent();
	}
}
