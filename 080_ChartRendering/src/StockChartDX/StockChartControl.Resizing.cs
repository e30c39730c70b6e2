/*
 * Keeps the chart's drawing surface and panel layout in step with the control's size and DPI.
 * OnSizeChanged resizes the device, converts the client size to device-independent units,
 * recreates the offscreen bitmap when its size no longer matches, rescales visible panel heights,
 * then stores the new sizes and refreshes the series. Both DPI handlers rerun it only when the
 * scale differs from the one stored at the last resize.
 */
using Charting;
using System;
using System.Collections.Generic;
using System.Linq;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace StockChartDX
{
    public partial class StockChartControl : D2DControl
    {

		#region OnSizeChanged

		protected override void OnSizeChanged(EventArgs e)
		{
			try
			{
				Device.Resize();
				// At 144 DPI the scale is 0.667, so a 600-pixel client height becomes 400 units.
				dpiScale = 96f / DeviceDpi;
				base.OnSizeChanged(e);

				var height = (int)Math.Round(ClientRectangle.Height * dpiScale - (topMargin + bottomMargin));
				var width = (int)Math.Round(ClientRectangle.Width * dpiScale);
				var bitmapHeight = (int)Math.Round(ClientRectangle.Height * dpiScale);

				// The bitmap is disposed and rebuilt rather than resized; if the new width or
				// height is not positive it stays null.
				if (chartState.OffscreenRenderer != null &&
					(Math.Abs(chartState.OffscreenRenderer.GetSize().width - width) > float.Epsilon ||
					 Math.Abs(chartState.OffscreenRenderer.GetSize().height - bitmapHeight) > float.Epsilon))
				{
					chartState.OffscreenRenderer.Dispose();
					chartState.OffscreenRenderer = null;
				}

				if (chartState.OffscreenRenderer == null && width > 0 && bitmapHeight > 0)
				{
					var size = new D2DSize(width, bitmapHeight);
					chartState.OffscreenRenderer = new BitmapRenderer(Device.CreateBitmapGraphics(size), size);
				}

				Legend?.ClearState();

				// Margins taller than the control skip the panel layout, though the bitmap work
				// above has already run.
				if (height < 0)
				{
					return;
				}

				if (CountVisibleSeries() >= 2)
				{
					List<ChartObjectStore> panels = seriesList
						.OrderBy(ComparerCache.Instance.LowOf)
						.ThenBy(ComparerCache.Instance.VolumeOf)
						.ToList();
					// ChartWidth still holds the last layout height, so each panel keeps its
					// share: 100 of 400 becomes 200 of 800.
					double previousHeight = ChartWidth;
					ChartObjectStore lastVisible = null;

					foreach (var panel in panels)
					{
						if (!panel.IsCrosshairVisible)
						{
							continue;
						}

						var ratio = panel.Height / previousHeight;
						panel.Height = height * ratio;
						lastVisible = panel;
					}

					// Stretches the last visible panel to full height when it falls more than two
					// units short.
					if (lastVisible != null && lastVisible.Height < height - 2)
					{
						lastVisible.Height = height;
					}

					double bottom = double.NaN;
					foreach (var panel in panels)
					{
						if (!panel.IsCrosshairVisible)
						{
							continue;
						}

						if (!DateTimeConversions.IsNearZero(bottom))
						{
							panel.LowerBound = bottom;
						}

						if (panel.PanelStatus == ChartPanelStatus.Minimized)
						{
							panel.Height = panel.LowerBound + panel.Renderer.Offset;
						}

						bottom = panel.Height;
					}
				}
				else if (seriesList.Count > 0)
				{
					seriesList[0].Height = height;
				}

				ChartWidth = height;
				plotWidth = width;
				RefreshSeries(true);
			}
			catch (Exception ex)
			{
				HandleException(ex);
			}
		}

		#endregion

		#region OnDpiChangedBeforeParent

		protected override void OnDpiChangedBeforeParent(EventArgs e)
		{
			if (Math.Abs((96f / DeviceDpi) - dpiScale) > float.Epsilon)
			{
				OnSizeChanged(e);
			}

			base.OnDpiChangedBeforeParent(e);
		}

		#endregion

		#region OnDpiChangedAfterParent

		protected override void OnDpiChangedAfterParent(EventArgs e)
		{
			if (Math.Abs((96f / DeviceDpi) - dpiScale) > float.Epsilon)
			{
				OnSizeChanged(e);
			}

			base.OnDpiChangedAfterParent(e);
		}

		#endregion
	}
}
