/*
 * Draws a chart panel's grid lines and switches the panel between maximized, minimized and normal
 * layout. Maximize, Minimize and Restore each first check that the chart's panel list holds this
 * panel. They then save or reapply the panel's top and bottom edges as fractions of chart height,
 * call LayoutPanels and then Update. Maximize collapses every other panel that has a pending draw,
 * and restoring from maximized brings those panels back. These inner calls pass false, so only the
 * outer call runs LayoutPanels.
 */
using StockChartDX;
using System;
using System.Collections.Generic;
using unvell.D2DLib;

namespace ChartRendering
{
    sealed partial class ChartBackgroundRenderer : IDisposable
    {
		private void DrawGuideLines(D2DGraphics a, D2DRect c, int e, Dictionary<double, float> f)
		{
			if (a == null)
			{
				return;
			}
			// Top y shared by both kinds of line: the panel's top plus the price step and padding.
			float g = (float)(MinValue + PriceStep + Padding);
			// The grid colour drawn at 25% alpha.
			D2DColor m = new D2DColor(0.25f, Chart.GridColor);
			// Each dictionary value is a y offset below the top. Each line runs from x 0 to 2
			// pixels left of the plot rectangle.
			if (f != null && f.Count > 0 && Chart.ShowHorizontalGrid)
			{
				float o = 0f;
				float p = c.left - 2f;
				foreach (KeyValuePair<double, float> keyValuePair in f)
				{
					float y = g + keyValuePair.Value;
					a.DrawLine(o, y, p, y, m, 1f, D2DDashStyle.Solid);
				}
			}
			if (Chart.ShowVerticalGrid)
			{
				for (int xx = 0; xx < Chart.VerticalGridPositions.Count; xx++)
				{
					// Positions at or beyond the chart width minus the price axis width are
					// skipped, so lines stop before the axis. Each line runs from the top down to
					// BaseLine.
					if (Chart.VerticalGridPositions[xx] < Chart.ChartWidth - Chart.PriceAxisWidth)
					{
						float br = Chart.VerticalGridPositions[xx];
						a.DrawLine(br, g, br, (float)BaseLine, m, 1f, D2DDashStyle.Solid);
					}
				}
			}
			else if (Padding > 0)
			{
				Padding = e - 5;
			}
		}
		internal void Maximize()
		{
			if (PanelStatus == ChartPanelStatus.Maximized)
			{
				return;
			}
			if (Chart == null || Hits == null)
			{
				return;
			}
			object a = Chart.GetPanels();
			if (!(a is List<ChartBackgroundRenderer>) || !((List<ChartBackgroundRenderer>)a).Contains(this))
			{
				return;
			}
			// Saves the panel's edges as fractions of chart height so Restore can rebuild them
			// after a resize, e.g. MinValue 150 over ChartHeight 600 gives 0.25. With zero height
			// the old fractions are kept, avoiding a divide by zero; a minimized panel keeps the
			// fractions saved before it collapsed.
			if (Chart.ChartHeight > 0 && PanelStatus != ChartPanelStatus.Minimized)
			{
				NormalizedTop = MinValue / Chart.ChartHeight;
				LayerState.NormalizedBottom = BaseLine / Chart.ChartHeight;
			}
			PanelStatus = ChartPanelStatus.Maximized;
			// Collects the panels minimized here. LayoutPanels gets them along with the full panel
			// list.
			object c = new List<ChartBackgroundRenderer>();
			foreach (object f in a as List<ChartBackgroundRenderer>)
			{
				// Only panels with a pending draw are collapsed, and this panel never is.
				if (f is ChartBackgroundRenderer && (f as ChartBackgroundRenderer).HasPendingDraw)
				{
					if (f is ChartBackgroundRenderer && f as ChartBackgroundRenderer != this)
					{
						(f as ChartBackgroundRenderer).Minimize(false);
						(c as List<ChartBackgroundRenderer>).Add(f as ChartBackgroundRenderer);
					}
				}
			}

			Chart.LayoutPanels(a as List<ChartBackgroundRenderer>, c as List<ChartBackgroundRenderer>);
			Chart.Update();
		}
		internal void Minimize(bool a = true)
		{
			if (PanelStatus == ChartPanelStatus.Minimized)
			{
				return;
			}
			if (Chart == null || Hits == null)
			{
				return;
			}
			object objc = Chart.GetPanels();
			if (objc is List<ChartBackgroundRenderer> && (objc as List<ChartBackgroundRenderer>).Contains(this))
			{
				PanelStatus = ChartPanelStatus.Minimized;
				// Unlike Maximize, this also saves the fractions when the panel is maximized.
				if (Chart.ChartHeight > 0)
				{
					NormalizedTop = MinValue / Chart.ChartHeight;
					LayerState.NormalizedBottom = BaseLine / Chart.ChartHeight;
				}
				// The collapsed height is the Hits scale. Below float.Epsilon it falls back to the
				// chart font size plus 10, or 19 with no font. For example, font size 8 gives
				// BaseLine = MinValue + 18.
				float num = Hits.get_Scale();
				if (num < float.Epsilon)
				{
					float? num2 = null;
					if (Chart != null && Chart.Font != null)
					{
						num2 = new float?(Chart.Font.Size);
					}
					num = ((!(num2.HasValue) ? 9f : num2.Value) + 10);
				}
				BaseLine = (MinValue + num);
				// False means the caller, such as Maximize, runs LayoutPanels itself.
				if (a)
				{
					object m = new List<ChartBackgroundRenderer>();
					(m as List<ChartBackgroundRenderer>).Add(this);
					Chart.LayoutPanels(objc as List<ChartBackgroundRenderer>, m as List<ChartBackgroundRenderer>);
				}
				Chart.Update();
			}
		}
		internal void Restore(bool a = true)
		{
			if (Chart == null)
			{
				return;
			}
			object objc = Chart.GetPanels();
			if (!(objc is List<ChartBackgroundRenderer>) || !(objc as List<ChartBackgroundRenderer>).Contains(this))
			{
				return;
			}
			// A zero height still passes, which would put both edges at 0.
			if (Chart.ChartHeight < 0)
			{
				return;
			}
			if (PanelStatus == ChartPanelStatus.Maximized)
			{
				PanelStatus = ChartPanelStatus.Normal;
				// Rebuilds the edges from the saved fractions. For example, 0.25 with a height of
				// 800 gives MinValue 200.
				MinValue = NormalizedTop * Chart.ChartHeight;
				BaseLine = LayerState.NormalizedBottom * Chart.ChartHeight;
				foreach (object f in objc as List<ChartBackgroundRenderer>)
				{
					if (f is ChartBackgroundRenderer && (f as ChartBackgroundRenderer).HasPendingDraw)
					{
						if (f is ChartBackgroundRenderer && (ChartBackgroundRenderer)f != this)
						{
							(f as ChartBackgroundRenderer).Restore(false);
						}
					}
				}
			}
			else if (PanelStatus == ChartPanelStatus.Minimized)
			{
				PanelStatus = ChartPanelStatus.Normal;
				MinValue = NormalizedTop * Chart.ChartHeight;
				BaseLine = LayerState.NormalizedBottom * Chart.ChartHeight;
			}
			if (a)
			{
				// Null passes no collapsed panels, so all panels are laid out as normal.
				Chart.LayoutPanels(objc as List<ChartBackgroundRenderer>, null);
			}
			Chart.Update();
		}
		public bool GetVisible()
		{
			return disposed;
		}
		private void SetVisible(bool a)
		{
			disposed = a;
		}
	}
}
