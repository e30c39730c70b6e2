/*
 * Paints one chart panel in layers: a vertical gradient or solid background, then, inside a clip
 * region, an optional separator line, an optional footprint area, back-layer objects, panel
 * series, panel contents and front-layer objects. The panel rectangle computed first is also
 * stored in ViewRect, which later sizes the footprint area. Any exception raised while drawing is
 * reported through Chart instead of propagating. Chart.FootprintRenderPending is reset at the end
 * of every call that gets past the null checks.
 */
using System;
using System.Linq;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using StockChartDX;

namespace ChartRendering
{
	sealed partial class AxisScaleCalculator
	{
		private void RenderFootprint(D2DGraphics graph)
		{
			if(graph == null) return;

			if(Chart == null) return;
			try
			{
				var panelRectangle = new D2DRect();
				// With the history panel visible, the top edge moves down by Padding (MinValue
				// 100, Padding 20 gives top 120).
				if(Chart.HistoryPanelIsVisible)
					panelRectangle.top = (float)(MinValue + Padding);
				else
					panelRectangle.top = (float)MinValue;
				panelRectangle.bottom = (float)MaxValue;
				panelRectangle.left = 0;
				panelRectangle.right = Chart.TopPanelWidth;
				ViewRect = panelRectangle;
				// Even SelectedIndex values shade from BackGradientTop down to BackGradientBottom,
				// and odd values reverse the stops, so neighbouring panels get mirrored shading.
				// The brush always spans MinValue to MaxValue, even when the top edge is shifted
				// by Padding.
				if((SelectedIndex & 1) == 0)
				{
					if((Chart.BackGradientTop != Chart.BackGradientBottom))
					{
						D2DGradientStop[] gradientStops = new D2DGradientStop[] { new D2DGradientStop(0f, Chart.BackGradientTop), new D2DGradientStop(1f, Chart.BackGradientBottom),
					};
						using(var myBrush = (Chart.Device.CreateLinearGradientBrush(new D2DPoint(0f, (float)MinValue), new D2DPoint(0f, (float)MaxValue), gradientStops)))
						{
							graph.FillRectangle(panelRectangle, myBrush);
						}
					}
					else
					{
						// With equal colours, a solid fill is used and no brush is created.
						graph.FillRectangle(panelRectangle, Chart.BackGradientTop);
					}
				}
				else
				{
					if((Chart.BackGradientTop != Chart.BackGradientBottom))
					{
						D2DGradientStop[] gradientStops = new D2DGradientStop[] { new D2DGradientStop(0f, Chart.BackGradientBottom), new D2DGradientStop(1f, Chart.BackGradientTop),
					};
						using(var myBrush = (Chart.Device.CreateLinearGradientBrush(new D2DPoint(0f, (float)MinValue), new D2DPoint(0f, (float)MaxValue), gradientStops)))
						{
							graph.FillRectangle(panelRectangle, myBrush);
						}
					}
					else
					{
						graph.FillRectangle(panelRectangle, Chart.BackGradientTop);
					}
				}
				// The footprint is drawn when any panel key starts with this prefix (ignoring
				// case), or failing that, when any panel value is a placeholder series.
				bool any = Panels.Keys.Any(p => p.StartsWith("IFRAL", StringComparison.OrdinalIgnoreCase));
				if(!any)
					any = Panels.Values.Any(IsPlaceholderSeries);
				var aFrame = ComputeBounds(graph);
				var aPanelRectangle = new D2DRect();
				aPanelRectangle.left = panelRectangle.left;
				aPanelRectangle.top = panelRectangle.top;
				// The clip leaves out HSeparatorPadding on the right, so nothing drawn below
				// spills into that strip.
				aPanelRectangle.right = panelRectangle.right - Chart.HSeparatorPadding;
				aPanelRectangle.bottom = panelRectangle.bottom;
				graph.PushClip(aPanelRectangle);
				try
				{
					// If ComputeBounds gives an empty frame, only the background drawn earlier
					// remains visible.
					if(aFrame.Width > 0f && aFrame.Height > 0f)
					{
						if(Chart.HistoryPanelIsVisible)
							graph.DrawLine(panelRectangle.left, panelRectangle.bottom - 1f, panelRectangle.right - Chart.HSeparatorPadding, panelRectangle.bottom - 1f, Chart.HorizontalSeparatorColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
						if(PanelStatus != ChartPanelStatus.Minimized)
						{
							if(any)
							{
								var footprintRectangle = new D2DRect();
								footprintRectangle.top = ViewRect.top;
								footprintRectangle.bottom = ViewRect.bottom;
								footprintRectangle.left = 0f;
								// The footprint width leaves room for LastBounds plus one pixel
								// (ViewRect width 800, LastBounds width 60 gives 739). Columns are
								// measured first because DrawFootprint consumes them.
								footprintRectangle.Width = ViewRect.Width - LastBounds.Width - 1f;
								var columns = Chart.MeasureFootprint(graph, footprintRectangle);
								Chart.DrawFootprint(graph, footprintRectangle, columns);
								Chart.DrawFootprintOverlay(graph, footprintRectangle);
							}
							// Back-layer pass: items in each collection that are not the expected
							// type or not zOrderBack are skipped. Overlays are only drawn when the
							// price style allows objects.
							foreach(var pair in Indicators)
							{
								if(pair.Value is ChartObject element)
								{
									if(element.ZOrder == ZOrder.zOrderBack) element.Draw(graph);
									continue;
								}
							}
							if(Chart.PriceStyle.CanDrawObjects())
							{
								foreach(var pair in Overlays)
								{
									if(pair.Value is LineObject element)
									{
										if(element.ZOrder == ZOrder.zOrderBack) element.Draw(graph);
										continue;
									}
								}
							}
							foreach(var pair in Markers)
							{
								if(pair.Value is LabelObject element)
								{
									if(element.ZOrder == ZOrder.zOrderBack) element.Draw(graph);
									continue;
								}
							}
							foreach(var pair in Annotations)
							{
								if(pair.Value is ShapeObject element)
								{
									if(element.ZOrder == ZOrder.zOrderBack) element.Draw(graph);
									continue;
								}
							}

							// Series from PanelsById are drawn before each Panels entry, and
							// front-layer objects follow, so they end up on top.
							foreach(var pair in PanelsById)
							{
								var chartPanel = pair.Value;
								if(chartPanel != null) chartPanel.DrawSeries(graph);
							}

							foreach(var pair in Panels)
							{
								var chartPanel = pair.Value;
								if(chartPanel != null) chartPanel.Draw(graph, false);
							}

							// Front-layer pass, with the same collection order and type filters as
							// the back-layer pass.
							foreach(var pair in Indicators)
							{
								if(pair.Value is ChartObject element)
								{
									if(element.ZOrder == ZOrder.zOrderFront) element.Draw(graph);
									continue;
								}
							}

							if(Chart.PriceStyle.CanDrawObjects())
							{
								foreach(var pair in Overlays)
								{
									if(pair.Value is LineObject element)
									{
										if(element.ZOrder == ZOrder.zOrderFront) element.Draw(graph);
										continue;
									}
								}
							}
							foreach(var pair in Markers)
							{
								if(pair.Value is LabelObject element)
								{
									if(element.ZOrder == ZOrder.zOrderFront) element.Draw(graph);
									continue;
								}
							}
							foreach(var pair in Annotations)
							{
								if(pair.Value is ShapeObject element)
								{
									if(element.ZOrder == ZOrder.zOrderFront) element.Draw(graph);
									continue;
								}
							}
						}
					}
				}
				finally
				{
					// Popping the clip in finally keeps PushClip and PopClip balanced even when
					// drawing throws.
					graph.PopClip();
				}
			}
			catch(Exception ex)
			{
				// The exception is handed to Chart and not rethrown, so one failing panel does not
				// stop the caller.
				Chart?.RaiseException(ex as Exception);
			}
			finally
			{
				// Runs after a failure too, but not after the early returns above.
				if(Chart != null)
					Chart.FootprintRenderPending = false;
			}
		}
	}
}
