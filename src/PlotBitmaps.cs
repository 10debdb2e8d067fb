/*
 * Holds four plot images and disposes each one that is set when the holder is disposed; the
 * properties keep their references afterwards.
 */
using System;
using System.Drawing;

namespace SelroLia.Gears.Plugin
{
	class PlotBitmaps : IDisposable
	{
		public Bitmap ContactLineLength
		{
			get; set;
		}

		public Bitmap ContactStress
		{
			get; set;
		}

		public Bitmap SlipSpeed
		{
			get; set;
		}

		public Bitmap BendingStress
		{
			get; set;
		}

		public void Dispose()
		{
			ContactLineLength?.Dispose();
			ContactStress?.Dispose();
			SlipSpeed?.Dispose();
			BendingStress?.Dispose();
		}
	}
}
