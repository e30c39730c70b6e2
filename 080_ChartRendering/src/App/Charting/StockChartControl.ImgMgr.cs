/*
 * Releases cached chart objects. The static constructor registers a resource resolver and fills
 * LookupNames once. Dispose disposes the non-null values in five collections, clears the
 * collections, drops the chart references and sets the visible flag.
 */
using System;
using StockChartDX;
using StockChartDX.Resources;

namespace App.Charting
{
	internal sealed partial class ChartCache : IDisposable
	{
		static ChartCache()
		{
			TpoProfile.RegisterResourceResolver();
			// The four entries are built once, when the type is first used.
			LookupNames = new string[]
			{
				SeriesStatistics.ReadString(null, 1993656039, 0),
				SeriesInfo.LookupString(9L, 636144690, 7),
				Images.LookupString(typeof(AlertLineDirection), 7, 1336555922, '²'),
				RealTimeVolumeRenderer.LookupText('\u0095', 1309737298, null, 1)
			};
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes all resources
		/// </summary>
		protected void Dispose(bool disposing)
		{
			// Dispose sets this flag at its end, so a second call returns here and does nothing
			// more.
			if (GetVisible())
				return;

			if (disposing)
			{
				foreach (var series in this.Series)
					series.Value?.Dispose();

				foreach (var overlay in this.Overlays)
					overlay.Value?.Dispose();

				foreach (var area in this.Areas)
					area.Value?.Dispose();

				foreach (var drawing in this.Drawings)
					drawing.Value?.Dispose();

				foreach (var annotation in this.AnnotationObjects)
					annotation.Value?.Dispose();

				// Clearing happens after the loops, because clearing inside them would change the
				// collections while they are being enumerated.
				Series.Clear();
				Overlays.Clear();
				Areas.Clear();
				Drawings.Clear();
				AnnotationObjects.Clear();
			}

			// These references are dropped even when disposing is false.
			Chart = null;
			ActiveSeries = null;
			SetVisible(true);
		}
	}
}
