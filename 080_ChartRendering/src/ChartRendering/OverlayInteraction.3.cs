/*
 * Maps record indexes to Julian dates and pixels, exposes Enabled over the shared render context,
 * and holds the constructor, disposal and the drag state fields. Both helpers add the control's
 * ႤႰႰ offset to the index, so callers pass indexes counted from that offset.
 */
using System;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
	internal sealed partial class OverlayInteraction : IDisposable
	{
		public static ChartRenderHelper FromJulianDate(double tdate)
		{
			CJulian.MMDDYYHHMMSS mmddyyhhmmss = CJulian.FromJDate(tdate);
			return new ChartRenderHelper((int)mmddyyhhmmss.Month, (int)mmddyyhhmmss.Day, (int)mmddyyhhmmss.Year, (int)mmddyyhhmmss.Hour, (int)mmddyyhhmmss.Minute, (int)mmddyyhhmmss.Second);
		}

		private static double GetJulianDate(int recordIndex, int xPixel, StockChartControl stockChartControl, int datesCount = -1)
		{
			// The index is clamped into the list. With 100 entries, an index of 120 reads entry 99
			// and an index of -2 reads entry 0. When the list is null, the current UTC time is
			// used instead.
			int index = recordIndex + stockChartControl.ႤႰႰ;
			if (stockChartControl.ႤႨႷ == null)
			{
				return CJulian.ToJulianDate(DateTime.UtcNow);
			}
			int count = stockChartControl.ႤႨႷ.Count;
			if (count < 1)
			{
				return CJulian.ToJulianDate(OnOpenColoredAreasSettingsArgs.Ⴍ('ʄ', 'ʿ'));
			}
			if (index >= count)
			{
				index = count - 1;
			}
			if (index < 0)
			{
				index = 0;
			}
			return DateConversionExtensions.ToJulianDate(stockChartControl.ႤႨႷ[index]);
		}

		private static double GetXPixel(int recordIndex, StockChartControl stockChartControl)
		{
			return stockChartControl.XPixelFromPeriod(recordIndex + stockChartControl.ႤႰႰ, true);
		}

		/// <summary>
		/// Reads and writes IsActive on the shared render context, so any other holder of that
		/// context sees the same flag.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return this.context.IsActive;
			}
			private set
			{
				this.context.IsActive = value;
			}
		}

		protected void Dispose2(bool disposing)
		{
			if (!this.Enabled)
			{
				this.Enabled = true;
			}
		}

		public void Dispose()
		{
			this.Dispose2(true);
			GC.SuppressFinalize(this);
		}

		public OverlayInteraction()
		{
			this.context = new ScoreTracker.RenderContext();
			// A NaN drag point means no drag is in progress. EndDrag puts NaN back when a drag
			// finishes.
			this.dragPoint = D2DPoint.NaN;
		}

		private D2DRect hitArea;

		private bool isDragging;

		private D2DPoint dragPoint;

		private ScoreTracker.RenderContext context;
	}
}
