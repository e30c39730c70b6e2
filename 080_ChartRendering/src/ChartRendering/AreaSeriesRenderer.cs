/*
 * Renders a bar series as a filled area under a line of closing prices, drawn with D2DLib. Draw
 * forwards to DrawArea, which takes the bar series from the series' ChartDataLoader and reads bars
 * from base.Chart.ႣႰႰ through ႣႣႨ inclusive. Each kept bar becomes a point placed by GetXPosition
 * and the series' ScaleValue. The points form a polygon closed down to a baseline, then an outline
 * drawn either as one polyline or segment by segment in per-bar colors. Settings come from
 * GetAreaParameters, with defaults when none are stored, and any exception goes to the chart's
 * ႭႰႼ.
 */
using System;
using System.Collections.Generic;

namespace ChartRendering
{
    internal sealed class AreaSeriesRenderer : ChartPanel
	{
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		public override void Draw(unvell.D2DLib.D2DGraphics A_001, bool A_002 = false)
		{
			DrawArea(A_001);
		}

		private void DrawArea(unvell.D2DLib.D2DGraphics A_001)
		{
			try
			{
				// A_002 is null when Series is not a ChartDataLoader or GetLineStyle does not give
				// a BarSerie, and the guard below then returns without drawing.
				DataFeed.BarSerie A_002 = (base.Series as ChartDataLoader)?.GetLineStyle() as DataFeed.BarSerie;
				int barCount = 0;
				if (A_002 != null)
				{
					barCount = StockChartDX.VolumeOverlayParameters.Ⴀ<DataFeed.BarSerieInterface>(A_002, 1006, 'ς');
				}
				if (base.Chart == null || base.Series == null || base.Series.ChartId() == null)
				{
					return;
				}
				if (!base.Series.IsActive || A_002 == null || barCount < 1)
				{
					return;
				}
				StockChartDX.PriceStyles.Settings.AreaParameters A_003 = GetAreaParameters();
				if (A_003 == null)
				{
					A_003 = new StockChartDX.PriceStyles.Settings.AreaParameters();
				}
				double m = 0.0;
				int num = base.Chart.ႷႷႳ();
				if (num > 1)
				{
					double on = GetXPosition(num - 1);
					// Half the gap between two adjacent x positions, less ႣႣႳ / 2, capped at 20;
					// for a gap of 30 and ႣႣႳ / 2 of 5, m = 15 - 5 = 10.
					m = (GetXPosition(num) - on) / 2.0 - (double)(base.Chart.ႣႣႳ / 2);
					if (m > 20.0)
					{
						m = 20.0;
					}
					if (m > (double)base.Chart.ႣႣႣ)
					{
						base.Chart.ႣႣႣ = (int)StockChartDX.OnPaintEventArgs.Ⴐ(m, 498, 475);
					}
				}
				// Per-bar colors are off when ႣႣႠ contains the resolved resource string.
				bool useBarColors = !ErrorChannelTool.TextContains<string, string>(base.Chart.ႣႣႠ, TpoProfile.ResolveString(775985680, typeof(ChartConstants.ResourceKey), 2, null), 177, 'õ');
				if (base.Chart.ႣႰႰ < 0)
				{
					base.Chart.ႣႰႰ = 0;
				}
				base.Chart.ႣႠႨ.Clear();
				int num2 = 0;
				// The loop bound is exclusive, so num3 makes ႣႣႨ the last bar read.
				int num3 = base.Chart.ႣႣႨ + 1;
				if (base.Chart.ႣႣႰ)
				{
					(base.Series as ChartDataLoader)?.DrawBars(A_001);
				}
				float A_6 = 0f;
				bool flag = false;
				float num5 = (float)base.Series.ChartId().gm;
				List<unvell.D2DLib.D2DPoint> list = new List<unvell.D2DLib.D2DPoint>();
				// Starting at x 0 on the baseline num5 lets the polygon rise from the baseline to
				// the first bar.
				list.Add(new unvell.D2DLib.D2DPoint(0f, num5));
				List<Tuple<unvell.D2DLib.D2DPoint, unvell.D2DLib.D2DColor>> list2 = new List<Tuple<unvell.D2DLib.D2DPoint, unvell.D2DLib.D2DColor>>();
				DateTime barTime = default(DateTime);
				double open = 0.0;
				double high = 0.0;
				double low = 0.0;
				double close = 0.0;
				double volume = 0.0;
				for (int i = base.Chart.ႣႰႰ; i < num3; i++)
				{
					ResourceStrings.FetchBarItem<DataFeed.BarSerieInterface>(A_002, i, ref barTime, ref open, ref high, ref low, ref close, ref volume, 293, 283);
					if (DateHelper.ႳႠ(open) || DateHelper.ႳႠ(close))
					{
						continue;
					}
					// num2 counts only kept bars, so a skipped bar leaves no horizontal gap and
					// the first kept bar sits at x 0.
					num2++;
					double x = GetXPosition(num2);
					double y = base.Series.ScaleValue(close);
					unvell.D2DLib.D2DColor color2 = A_003.LineColor;
					if (useBarColors)
					{
						// Colors are looked up by bar index i in ႼႨ; indices beyond that list get
						// Transparent.
						unvell.D2DLib.D2DColor color = ((i < base.Chart.ႼႨ.Count) ? base.Chart.ႼႨ[i] : unvell.D2DLib.D2DColor.Transparent);
						if (SmoothedValueCache.CompareColors(color, unvell.D2DLib.D2DColor.Transparent, 136, 'Ä'))
						{
							flag = true;
							// An alpha below float.Epsilon is raised to 1 so the chosen color is
							// drawn opaque.
							if (color.a < float.Epsilon)
							{
								color.a = 1f;
							}
							color2 = color;
						}
					}
					A_6 = (float)x;
					unvell.D2DLib.D2DPoint point = new unvell.D2DLib.D2DPoint((float)x, (float)y);
					list2.Add(new Tuple<unvell.D2DLib.D2DPoint, unvell.D2DLib.D2DColor>(point, color2));
					list.Add(point);
				}
				// Closes the polygon back down to the baseline at the last x; with no kept bars
				// A_6 stays 0.
				list.Add(new unvell.D2DLib.D2DPoint(A_6, num5));
				if (flag)
				{
					ChartPanel.DrawPolygonShape(A_001, list.ToArray(), A_003.AreaColor, 1f, unvell.D2DLib.D2DDashStyle.Solid, A_003.AreaColor, unvell.D2DLib.D2DCapStyle.Round, unvell.D2DLib.D2DCapStyle.Round, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DLineJoinStyle.Miter, null, 1001, 'Ζ');
					unvell.D2DLib.D2DPoint previous = unvell.D2DLib.D2DPoint.NaN;
					float width = A_003.LineWidth;
					unvell.D2DLib.D2DDashStyle style = A_003.LineStyle;
					foreach (Tuple<unvell.D2DLib.D2DPoint, unvell.D2DLib.D2DColor> segment in list2)
					{
						// When Ⴄ returns true for previous, which starts as NaN, the point only
						// starts the next segment and nothing is drawn.
						if (StockChartDX.OnEndPanelResizeEventArgs.Ⴄ(ref previous, 'ɳ', 572))
						{
							previous = segment.Item1;
							continue;
						}
						// Each segment takes the color of its end point.
						StockChartDX.OnPaintEventArgs.Ⴅ<unvell.D2DLib.D2DGraphics>(A_001, previous, segment.Item1, segment.Item2, width, style, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Round, unvell.D2DLib.D2DLineJoinStyle.Miter, null, 'Ϯ', 952);
						previous = segment.Item1;
					}
				}
				else
				{
					// The list always holds its two baseline points, so more than two means at
					// least one bar was kept.
					if (list.Count > 2)
					{
						ChartPanel.DrawPolygonShape(A_001, list.ToArray(), A_003.AreaColor, 1f, unvell.D2DLib.D2DDashStyle.Solid, A_003.AreaColor, unvell.D2DLib.D2DCapStyle.Round, unvell.D2DLib.D2DCapStyle.Round, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DLineJoinStyle.Miter, null, 789, 'ͪ');
					}
					// Dropping both baseline points leaves the outline joining only bar points.
					list.RemoveAt(0);
					list.RemoveAt(list.Count - 1);
					StockChartDX.OnChangeChartSelectionArgs.Ⴀ<unvell.D2DLib.D2DGraphics>(A_001, list.ToArray(), A_003.LineColor, A_003.LineWidth, A_003.LineStyle, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Round, unvell.D2DLib.D2DLineJoinStyle.Miter, null, '\u0096', 242);
				}
				if (A_003.DrawLastPriceLine)
				{
					float lastPriceY = (float)base.Series.ScaleValue(PointAndFigureRenderer.GetLastPriceValue<DataFeed.BarSerieInterface>(A_002, 693, 664));
					// The last-price line spans from x 0 to ႣႰႷ minus ႣႥႠ.
					int g = base.Chart.ႣႰႷ - base.Chart.ႣႥႠ;
					A_001.DrawLine(0f, lastPriceY, (float)g, lastPriceY, A_003.LastPriceLineColor, A_003.LastPriceLineWidth, A_003.LastPriceLineStyle, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Flat, unvell.D2DLib.D2DCapStyle.Round, unvell.D2DLib.D2DLineJoinStyle.Miter, null);
				}
			}
			catch (Exception ex)
			{
				base.Chart?.ႭႰႼ(ex);
			}
		}

		/// <summary>
		/// Spacing is (ႣႰႷ - ႣႥႠ - ႣႣႼ) divided by the ႷႷႳ count, and position 1 maps to 0; a width
		/// of 900 over 100 gives spacing 9, so position 11 is at 90. With a count of 0 every
		/// position is 0.
		/// </summary>
		private double GetXPosition(int A_000)
		{
			double num = 0.0;
			double num2 = 0.0;
			int num3 = base.Chart.ႷႷႳ();
			num = base.Chart.ႣႰႷ - base.Chart.ႣႥႠ - base.Chart.ႣႣႼ;
			if (num3 > 0)
			{
				num2 = num / (double)num3;
			}
			return (double)(A_000 - 1) * num2;
		}

		/// <summary>
		/// Returns null when there is no chart, no psArea entry, or an entry that is not
		/// AreaParameters, and DrawArea then falls back to defaults.
		/// </summary>
		private StockChartDX.PriceStyles.Settings.AreaParameters GetAreaParameters()
		{
			if (base.Chart == null)
			{
				return null;
			}
			StockChartDX.PriceStyleParameters value;
			if (!base.Chart.ႣႠႳ.TryGetValue(StockChartDX.PriceStyleEnum.psArea, out value))
			{
				value = null;
			}
			return value as StockChartDX.PriceStyles.Settings.AreaParameters;
		}
	}
}
