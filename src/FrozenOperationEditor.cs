/*
 * Editor whose calculation and refresh methods are all empty, so calling them has no effect.
 */
namespace SelroLia.Gears.Plugin
{
	internal class FrozenOperationEditor : IProxyOperEditor
	{
		#region IProxyOperEditor member

		public void OnBeforeCalculation()
		{
		}

		public void DoCalculation()
		{
		}

		public void RefreshFragments( MainProgress progress )
		{
		}

		public void RefreshExternalOperation( MainProgress progress )
		{
		}

		#endregion
	}
}
