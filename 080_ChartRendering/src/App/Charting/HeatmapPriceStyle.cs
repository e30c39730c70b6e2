/*
 * Renders an order-book heatmap on a chart: one column per bar, built from the price-to-value
 * levels held in the handler's ChartState dictionary. Each level becomes a cell coloured against
 * running statistics, and step lines are traced through each column's MaxPrice and MinPrice.
 * Attach and Refresh put the chart on tick periodicity and subscribe depth. Draw then updates the
 * statistics, builds or partly rebuilds the cached columns and paints them, while GetPriceRange
 * and TryDraw supply the price scale and the time axis from the same data. The columns, thresholds
 * and bounds are instance state shared across frames, and Refresh clears them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;

namespace App.Charting
{
	internal sealed class HeatmapPriceStyle : ChartLayer
	{
		/// <summary>
		/// Cached columns keyed by bar index; null means Draw must rebuild every column, non-null
		/// means only the last two keys are rebuilt.
		/// </summary>
		private ConcurrentDictionary<int, HeatmapColumn> columns;
		/// <summary>
		/// Upper limit of the blended regular colour band; set equal to bounds.Midpoint in Draw.
		/// </summary>
		private double regularThreshold;
		/// <summary>
		/// Values at or above this get the flat significant-max colour; equals bounds.Minimum plus
		/// twice the deviation.
		/// </summary>
		private double significantThreshold;
		/// <summary>
		/// Running spread of level values, blended across frames together with bounds.Minimum.
		/// </summary>
		private double deviation;
		/// <summary>
		/// Minimum holds the running mean, Midpoint is mean plus deviation, and Maximum is a
		/// quarter of the mean and serves as the lowest colour cutoff.
		/// </summary>
		private OhlcBarSeriesRenderer.PriceBounds bounds = new OhlcBarSeriesRenderer.PriceBounds();

		/// <summary>
		/// Runs once per type before first use, registering TpoProfile's resource resolver.
		/// </summary>
		static HeatmapPriceStyle()
		{
			TpoProfile.RegisterResourceResolver();
		}

		public HeatmapPriceStyle()
		{
			SetVisible(true);
		}

		/// <summary>
		/// Chart is always updated, but the rest runs only when the host changes. Refresh clears
		/// cached state first, then depth is subscribed using NumDOMLevels, or 10 when no heatmap
		/// parameters exist. Update follows last.
		/// </summary>
		public override void Attach(StockChartControl chart, ChartDrawingObject host)
		{
			base.Chart = chart;
			if (ReferenceEquals(host, Host))
			{
				return;
			}
			Refresh();
			Host = host;
			CandleCursorHandler handler = host as CandleCursorHandler;
			if (handler != null)
			{
				handler.SubscribeDepth(GetHeatmapParameters()?.NumDOMLevels ?? 10);
			}
			Update();
		}

		/// <summary>
		/// When the selection is not already tick-based at TimeframeTicks, it sends a copy of it
		/// with 1000 bars at that tick interval, with FilterData off and DontRequestData on. It
		/// does nothing when any prerequisite is missing or the selection already matches.
		/// </summary>
		public override void Update()
		{
			CandleCursorHandler handler = Host as CandleCursorHandler;
			if (handler == null)
			{
				return;
			}
			if (handler.ChartSelection()?.SymbolSelection == null)
			{
				return;
			}
			if (base.Chart?.ႣႷႥ == null)
			{
				return;
			}
			base.Chart.ႣႷႥ.TryGetValue(PriceStyleEnum.psHeatmap, out PriceStyleParameters styleParameters);
			HeatmapParameters parameters = styleParameters as HeatmapParameters;
			if (parameters == null)
			{
				return;
			}
			ChartSelection selection = handler.ChartSelection();
			if (selection.Periodicity == Periodicity.Tick && selection.Interval == parameters.TimeframeTicks)
			{
				return;
			}
			ChartSelection request = new ChartSelection(selection)
			{
				BarsCount = 1000,
				Periodicity = Periodicity.Tick,
				Interval = parameters.TimeframeTicks,
				FilterData = false,
				DontRequestData = true
			};
			base.Chart?.ႨႠႼ(request);
		}

		/// <summary>
		/// Points the view at the last bar and starts it 15 bars earlier, clamped at 0. For
		/// example, 100 bars give ႣႣႰ = 99 and ႣႳႳ = 84, so 16 bars are shown, while 10 bars give 9
		/// and 0.
		/// </summary>
		public override void Dispose2()
		{
			if (base.Chart == null)
			{
				return;
			}
			int barCount = base.Chart.ႨႭႷ();
			if (barCount < 1)
			{
				return;
			}
			base.Chart.ႣႣႰ = barCount - 1;
			int startIndex = barCount - 1 - 15;
			if (startIndex < 0)
			{
				startIndex = 0;
			}
			base.Chart.ႣႳႳ = startIndex;
		}

		/// <summary>
		/// Only unsubscribes depth; cached columns and statistics are left untouched.
		/// </summary>
		public override void ResetHeatmapState()
		{
			CandleCursorHandler handler = Host as CandleCursorHandler;
			if (handler != null)
			{
				handler.UnsubscribeDepth(false);
			}
		}

		/// <summary>
		/// Clears the statistics and the column cache so the next Draw rebuilds everything. Default
		/// parameters stand in when none are registered, so the tick-interval check and depth
		/// resubscription still run.
		/// </summary>
		public override void Refresh()
		{
			deviation = 0d;
			bounds.Minimum = 0d;
			bounds.Maximum = 0d;
			regularThreshold = 0d;
			significantThreshold = 0d;
			bounds.Midpoint = 0d;
			columns = null;
			HeatmapParameters parameters = GetHeatmapParameters();
			if (parameters == null)
			{
				parameters = new HeatmapParameters();
			}
			CandleCursorHandler handler = Host as CandleCursorHandler;
			if (handler == null)
			{
				return;
			}
			ChartSelection selection = handler.ChartSelection();
			if (selection == null)
			{
				return;
			}
			if (selection.Periodicity != Periodicity.Tick || selection.Interval != parameters.TimeframeTicks)
			{
				base.Chart?.ႨႠႭ(Periodicity.Tick, parameters.TimeframeTicks);
			}
			// Resubscribes only when the value from GetGlowColor differs from the configured
			// NumDOMLevels, unsubscribing first.
			if (handler.GetGlowColor() != parameters.NumDOMLevels)
			{
				handler.UnsubscribeDepth(false);
				handler.SubscribeDepth(parameters.NumDOMLevels);
			}
		}

		/// <summary>
		/// On each frame this updates the statistics from the newest state, refreshes the column
		/// cache and then paints. Exceptions are passed to ႨႰႼ rather than thrown.
		/// </summary>
		public override void Draw(D2DGraphics g, bool rebuild = false)
		{
			try
			{
				CandleCursorHandler handler = Host as CandleCursorHandler;
				if (handler == null || g == null || base.Chart == null || handler.GetPanel() == null)
				{
					return;
				}
				if (handler.GetSecondaryColor() == null || handler.GetSecondaryColor().Count < 1)
				{
					return;
				}
				if (handler.GetSymbolSelection() == null)
				{
					return;
				}
				BarSerie bars = handler.Bars();
				int barCount = bars == null ? 0 : StockChartDX.CandlesFootprintParameters.ႥႤ<BarSerieInterface>(bars, 592, 'ɋ');
				if (!handler.IsCreated || bars == null || barCount < 1)
				{
					return;
				}
				// When GetFillColor is true, a localized message is drawn at (10, 30) in red with
				// 0.25 alpha, measured so the rect fits it.
				if (handler.GetFillColor())
				{
					string message = LocalizedStrings.GetResourceText18();
					D2DSize messageSize = base.Chart.ႥႠႠ(g, message, base.Chart.ႣႠႳ);
					D2DRect messageRect = new D2DRect(10f, 30f, messageSize.width, messageSize.height);
					D2DColor messageColor = new D2DColor(0.25f, 1f, 0f, 0f);
					ChartIndicator.Ⴐ<D2DGraphics, string, Font>(g, message, messageColor, base.Chart.ႣႠႳ, messageRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Near, FontHelper.Ⴃ<Font>(base.Chart.ႣႠႳ, 729, 'ˌ') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, BinaryIOExtensions.Ⴀ<Font>(base.Chart.ႣႠႳ, 661, 764) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 922, 998);
				}
				HeatmapParameters parameters = GetHeatmapParameters() ?? new HeatmapParameters();
				if (base.Chart.ႣႳႳ < 0)
				{
					base.Chart.ႣႳႳ = 0;
				}
				// lastIndex is one past ႣႣႰ, so the paint loop also visits the bar after the last
				// visible one.
				int lastIndex = base.Chart.ႣႣႰ + 1;
				int visibleCount = base.Chart.ႣႣႰ - base.Chart.ႣႳႳ + 1;
				if (visibleCount < 1)
				{
					return;
				}
				// Width available for columns, split evenly between the visible bars.
				float columnWidth = (float)(base.Chart.ႣႳႨ - base.Chart.ႣႠႷ - base.Chart.ႣႣႼ) / visibleCount;
				float halfWidth = StockChartDX.DrawingObject.Ⴄ(columnWidth * 0.5f, 1f, 452, 450);
				int lastKey = -1;
				// The statistics use only the state with the highest key, which is the newest
				// column.
				if (handler.GetSecondaryColor().Count > 0)
				{
					lastKey = handler.GetSecondaryColor().Keys.Max();
					handler.GetSecondaryColor().TryGetValue(lastKey, out ChartState lastState);
					int levelCount = lastState?.GetPages()?.Count ?? 0;
					if (levelCount > 0)
					{
						ConcurrentDictionary<double, double> levels = lastState.GetPages();
						// Mean of level values, and the sum of squared deviations from it; with
						// more than one level that sum is divided by n-1 and passed to
						// ComputeLevel.
						double mean = levels.Sum(level => level.Value) / levelCount;
						double variance = levels.Sum(level => (mean - level.Value) * (mean - level.Value));
						if (levelCount > 1)
						{
							variance = AreaSeriesRenderer.ComputeLevel(variance / (levelCount - 1), 'ˠ', 'ʴ');
						}
						// The first usable sample (Minimum still near zero) seeds the mean and
						// deviation directly; later samples are blended in through ComputeAverage
						// weighted by the state count.
						if (StockChartDX.AlertLineDirectionExtensions.Ⴍ(bounds.Minimum, 782, '̂') < double.Epsilon)
						{
							bounds.Minimum = mean;
							deviation = variance;
						}
						else
						{
							bounds.Minimum = VolumeByPriceOverlay.ComputeAverage(bounds.Minimum, mean, handler.GetSecondaryColor().Count, 98, 77);
							deviation = VolumeByPriceOverlay.ComputeAverage(deviation, variance, handler.GetSecondaryColor().Count, 488, 455);
						}
					}
				}
				// Example: mean 100 and deviation 20 give Midpoint 120, significantThreshold 140,
				// regularThreshold 120 and Maximum 25, which are the band edges used by
				// BuildColumn.
				bounds.Midpoint = bounds.Minimum + 1d * deviation;
				significantThreshold = bounds.Minimum + 2d * deviation;
				regularThreshold = bounds.Midpoint;
				bounds.Maximum = bounds.Minimum * 0.25;
				// A rebuild request drops the cache so every column is built again below.
				if (rebuild)
				{
					columns = null;
				}
				// Per-frame caches: price-to-y results and tick sizes, shared by all column builds
				// and rectangle builds in this call.
				Dictionary<double, float> priceCoordinates = new Dictionary<double, float>();
				ConcurrentDictionary<double, Tuple<double, double>> tickSizes = new ConcurrentDictionary<double, Tuple<double, double>>();
				ConcurrentDictionary<int, HeatmapColumn> builtColumns;
				if (columns == null)
				{
					builtColumns = new ConcurrentDictionary<int, HeatmapColumn>();
					// Full build from index 0 through barCount inclusive; indices with no state
					// are skipped.
					for (int index = 0; index <= barCount; index++)
					{
						handler.GetSecondaryColor().TryGetValue(index, out ChartState state);
						if (state == null)
						{
							continue;
						}
						HeatmapColumn column = BuildColumn(parameters, handler, state, bounds.Minimum, deviation, tickSizes);
						if (column != null)
						{
							builtColumns.AddOrUpdate(index, column, (key, existing) => column);
						}
					}
				}
				else
				{
					builtColumns = columns;
					// Incremental path: only the newest key and the one before it are rebuilt,
					// because older columns keep their earlier colours.
					int firstIndex = lastKey - 1;
					if (firstIndex < 0)
					{
						firstIndex = 0;
					}
					for (int index = firstIndex; index <= lastKey; index++)
					{
						handler.GetSecondaryColor().TryGetValue(index, out ChartState state);
						if (state == null)
						{
							continue;
						}
						HeatmapColumn column = BuildColumn(parameters, handler, state, bounds.Minimum, deviation, tickSizes);
						if (column != null)
						{
							builtColumns.AddOrUpdate(index, column, (key, existing) => column);
						}
					}
				}
				columns = builtColumns;
				List<Tuple<D2DRect, D2DColor>> cellRectangles = new List<Tuple<D2DRect, D2DColor>>();
				List<D2DPoint> bidPoints = new List<D2DPoint>();
				List<D2DPoint> askPoints = new List<D2DPoint>();
				float lastBidY = float.NaN;
				float lastAskY = float.NaN;
				// Each visible index gets a slot of columnWidth starting at x 0. Cells are centred
				// in the slot, and bid/ask points span its full width.
				for (int index = base.Chart.ႣႳႳ; index <= lastIndex; index++)
				{
					float left = (index - base.Chart.ႣႳႳ) * columnWidth;
					float right = left + columnWidth;
					float center = (right + left) * 0.5f;
					columns.TryGetValue(index, out HeatmapColumn column);
					if (column == null)
					{
						continue;
					}
					List<Tuple<D2DRect, D2DColor>> rectangles = BuildCellRectangles(column, center, halfWidth, bounds.Minimum, deviation, priceCoordinates);
					if (rectangles != null && rectangles.Count > 0)
					{
						cellRectangles.AddRange(rectangles);
					}
					D2DPoint bidPoint = GetBidPoint(column, center, priceCoordinates);
					D2DPoint askPoint = GetAskPoint(column, center, priceCoordinates);
					if (!IsPointNaN(ref bidPoint, 78, 'z'))
					{
						// When the y moved from the previous column, a point at this column's left
						// edge with the previous y is added first, so the line steps vertically
						// instead of slanting.
						if (!MarkerElement.Ⴜ(lastBidY, 227, 'Å') && StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.ႳႳ(bidPoint.y - lastBidY, 'ȯ', 'Ȩ') > float.Epsilon)
						{
							bidPoints.Add(new D2DPoint(left, lastBidY));
						}
						bidPoints.Add(new D2DPoint(left, bidPoint.y));
						bidPoints.Add(new D2DPoint(right, bidPoint.y));
						lastBidY = bidPoint.y;
					}
					if (!IsPointNaN(ref askPoint, 401, 'ƥ'))
					{
						if (!MarkerElement.Ⴜ(lastAskY, 378, 'Ŝ') && StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.ႳႳ(askPoint.y - lastAskY, 'œ', 'Ŕ') > float.Epsilon)
						{
							askPoints.Add(new D2DPoint(left, lastAskY));
						}
						askPoints.Add(new D2DPoint(left, askPoint.y));
						askPoints.Add(new D2DPoint(right, askPoint.y));
						lastAskY = askPoint.y;
					}
				}
				// Both lines are drawn before the cells, so cells paint over them.
				if (bidPoints.Count > 0)
				{
					g.DrawLines(bidPoints.ToArray(), parameters.BestBidLineColor, parameters.BestBidAskLineWidth, parameters.BestBidAskLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
				}
				if (askPoints.Count > 0)
				{
					g.DrawLines(askPoints.ToArray(), parameters.BestAskLineColor, parameters.BestBidAskLineWidth, parameters.BestBidAskLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
				}
				foreach (Tuple<D2DRect, D2DColor> cell in cellRectangles)
				{
					g.FillRectangle(cell.Item1, cell.Item2);
				}
			}
			catch (Exception ex)
			{
				base.Chart?.ႨႰႼ(ex);
			}
		}

		/// <summary>
		/// Returns the lowest and highest level prices over bars ႣႳႳ to ႣႣႰ, each widened by one
		/// tick. It falls back to the base range when the data is missing or no finite price is
		/// found, and min and max stay NaN if an exception occurs before they are set.
		/// </summary>
		public override void GetPriceRange(out double min, out double max)
		{
			min = max = double.NaN;
			try
			{
				CandleCursorHandler handler = Host as CandleCursorHandler;
				if (handler == null || base.Chart == null || handler.GetPanel() == null || handler.GetSecondaryColor() == null || handler.GetSecondaryColor().Count < 1 || handler.GetSymbolSelection() == null)
				{
					base.GetPriceRange(out min, out max);
					return;
				}
				BarSerie bars = handler.Bars();
				int barCount = bars == null ? 0 : StockChartDX.CandlesFootprintParameters.ႥႤ<BarSerieInterface>(bars, 1000, 'ϳ');
				if (!handler.IsCreated || bars == null || barCount < 1 || handler.GetSecondaryColor() == null || handler.GetSecondaryColor().Count < 1)
				{
					base.GetPriceRange(out min, out max);
					return;
				}
				if (base.Chart.ႣႳႳ < 0)
				{
					base.Chart.ႣႳႳ = 0;
				}
				int lastIndex = base.Chart.ႣႣႰ + 1;
				double highest = double.NegativeInfinity;
				double lowest = double.PositiveInfinity;
				// Unlike Draw, this loop stops before lastIndex, so it covers only the visible
				// bars.
				for (int index = base.Chart.ႣႳႳ; index < lastIndex; index++)
				{
					handler.GetSecondaryColor().TryGetValue(index, out ChartState state);
					ConcurrentDictionary<double, double> levels = state?.GetPages();
					if (levels == null)
					{
						continue;
					}
					foreach (KeyValuePair<double, double> level in levels)
					{
						if (NumberChecks.ႠႠ(level.Key))
						{
							highest = StyleFlags.GreaterOf(highest, level.Key, 'ʧ', '˗');
							lowest = RectangleTool.CalculateLimit(lowest, level.Key, 453, 454);
						}
					}
				}
				if (!NumberChecks.ႠႠ(lowest) || !NumberChecks.ႠႠ(highest))
				{
					base.GetPriceRange(out min, out max);
					return;
				}
				// The tick size is looked up separately at each end, because ComputeMinTickValue
				// takes the price as input.
				double tickSize = AreaDrawing.ComputeMinTickValue<SymbolSelection>(handler.GetSymbolSelection(), highest, 448, 'Ǳ');
				if (NumberChecks.ႠႠ(tickSize))
				{
					highest += tickSize;
				}
				tickSize = AreaDrawing.ComputeMinTickValue<SymbolSelection>(handler.GetSymbolSelection(), lowest, 952, 'Ή');
				if (NumberChecks.ႠႠ(tickSize))
				{
					lowest -= tickSize;
				}
				min = lowest;
				max = highest;
			}
			catch (Exception ex)
			{
				base.Chart?.ႨႰႼ(ex);
			}
		}

		/// <summary>
		/// Paints the time axis strip. It returns false without drawing when the area, font,
		/// handler or bars are unusable, and true once labels are laid out.
		/// </summary>
		public override bool TryDraw(D2DGraphics g, D2DRect area)
		{
			if (g == null || ValueRange.IsRectNaN(ref area, 477, 'Ʊ') || StockChartDX.AreaSeriesIdentifier.Ⴐ(ref area, 'Ʋ', 391))
			{
				return false;
			}
			Font font = base.Chart == null ? null : ControlStyleHelper.GetControlFont<Control>(base.Chart, '¿', 134);
			if (font == null)
			{
				return false;
			}
			CandleCursorHandler handler = Host as CandleCursorHandler;
			if (handler == null)
			{
				return false;
			}
			BarSerie bars = handler.Bars();
			int barCount = bars == null ? 0 : StockChartDX.CandlesFootprintParameters.ႥႤ<BarSerieInterface>(bars, 978, 'ω');
			if (barCount < 1)
			{
				return false;
			}
			HeikinAshiRenderer.FillRectangleBody(g, area, base.Chart.BackGradientTop, 902, 991);
			g.DrawLine(area.left, area.top, area.right, area.top, base.Chart.ႣႥႷ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
			if (base.Chart.ႣႳႳ < 0)
			{
				base.Chart.ႣႳႳ = 0;
			}
			// Keeps the last visible index within the bar series before it is used as a read
			// index.
			if (base.Chart.ႣႣႰ >= barCount)
			{
				base.Chart.ႣႣႰ = barCount - 1;
			}
			int visibleCount = base.Chart.ႣႣႰ - base.Chart.ႣႳႳ + 1;
			if (visibleCount < 1)
			{
				return false;
			}
			// One slot per visible bar, all zero. Slots from 1 on are filled with label x
			// positions as labels are drawn, so slot 0 stays 0.
			base.Chart.ႣႷႤ.Clear();
			base.Chart.ႣႷႤ.AddRange(new int[visibleCount]);
			float columnWidth = (float)(base.Chart.ႣႳႨ - base.Chart.ႣႠႷ - base.Chart.ႣႣႼ) / visibleCount;
			int labelIndex = 0;
			float x = 0f;
			float nextFreeX = float.NegativeInfinity;
			int lastTimeKey = -1;
			// Measured once and reused as the width of every label rect and for the overlap
			// spacing.
			D2DSize labelSize = base.Chart.ႥႠႠ(g, StockChartDX.Resources.Images.Ⴐ(typeof(StockChartDX.OnOrderQuantityChangeRequestedEventArgs.Ⴍ), 0, 1336556000, 'W'), ControlStyleHelper.GetControlFont<Control>(base.Chart, 'ɬ', 597));
			for (int index = base.Chart.ႣႳႳ; index <= base.Chart.ႣႣႰ; index++)
			{
				// A label is only considered once x has passed the end of the previous label plus
				// 3 px, which prevents overlaps.
				if (x > nextFreeX)
				{
					DateTime time = default(DateTime);
					double open = 0d;
					double high = 0d;
					double low = 0d;
					double close = 0d;
					double volume = 0d;
					ChartStateRecord.ReadBarItem<BarSerieInterface>(handler.Bars(), index, ref time, ref open, ref high, ref low, ref close, ref volume, 393, 'ǐ');
					TimeSpan timeOfDay = StockChartDX.OnChangeChartSelectionArgs.Ⴐ(ref time, 1010, 'Γ');
					int timeKey = (int)KagiSeriesRenderer.RoundPrice(StockChartDX.PriceStyleParameters.ႤႠ(ref timeOfDay, 929, 963), 'ȥ', 562);
					// A label and a vertical line are drawn only when the key derived from the
					// bar's time of day differs from the last labelled one.
					if (timeKey != lastTimeKey)
					{
						string label = (string)(object)StockChartDX.OnHLineMovedEventArgs.Ⴍ<string>(ref time, SeriesStatistics.ReadString(null, 1993655779, 5), 409, 450);
						D2DRect labelRect = new D2DRect(x + 3f, area.top, labelSize.width, ChartState.MeasureRectScale(ref area, 'η', 994));
						ChartIndicator.Ⴐ<D2DGraphics, string, Font>(g, label, base.Chart.ႣႥႷ, ControlStyleHelper.GetControlFont<Control>(base.Chart, '\u0011', 40), labelRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, FontHelper.Ⴃ<Font>(ControlStyleHelper.GetControlFont<Control>(base.Chart, 'ͬ', 853), 774, '̓') ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, BinaryIOExtensions.Ⴀ<Font>(ControlStyleHelper.GetControlFont<Control>(base.Chart, 'ʬ', 661), 58, 83) ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip, 987, 935);
						g.DrawLine(x, area.top, x, area.bottom, base.Chart.ႣႥႷ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
						lastTimeKey = timeKey;
						nextFreeX = x + labelSize.width + 3f;
						labelIndex++;
						if (base.Chart.ႣႷႤ.Count > labelIndex)
						{
							base.Chart.ႣႷႤ[labelIndex] = (int)Math.Round(labelRect.left - 3f);
						}
					}
				}
				x += columnWidth;
			}
			return true;
		}

		/// <summary>
		/// Makes one cell per level in the state. Each cell spans the level price plus and minus
		/// half a tick, and its colour is chosen by comparing the level value with the thresholds
		/// set in Draw. A null state or a state with no levels yields an empty column. The mean and
		/// spread arguments are not read.
		/// </summary>
		private HeatmapColumn BuildColumn(HeatmapParameters parameters, CandleCursorHandler handler, ChartState state, double mean, double spread, ConcurrentDictionary<double, Tuple<double, double>> tickSizes)
		{
			HeatmapColumn column = new HeatmapColumn();
			ConcurrentDictionary<double, double> levels = state?.GetPages();
			if (levels == null)
			{
				return column;
			}
			foreach (KeyValuePair<double, double> level in levels)
			{
				double price = level.Key;
				double volume = level.Value;
				// GetTickSize may rewrite price through ref, so the cell's price and bounds use
				// that value.
				double halfTick = GetTickSize(ref price, handler.GetSymbolSelection(), ref tickSizes) * 0.5;
				double bottom = price - halfTick;
				double top = price + halfTick;
				D2DColor color;
				if (volume < bounds.Maximum)
				{
					color = parameters.RegularLevelsColorMin;
					color.a = 0.1f;
				}
				else if (volume < regularThreshold)
				{
					// Regular band: the value is normalised between Maximum and regularThreshold,
					// the colour is blended from min toward max, and alpha runs 0.1 to 0.5. With
					// the thresholds 25 and 120 from the Draw example, a value of 72.5 gives ratio
					// 0.5 and alpha 0.3.
					float ratio = (float)Normalize(volume, bounds.Maximum, regularThreshold);
					float inverse = 1f - ratio;
					color = StyleFlags.AddColors(ChartSurface.ScaleColor(parameters.RegularLevelsColorMin, inverse, 'Í', 211), ChartSurface.ScaleColor(parameters.RegularLevelsColorMax, ratio, '\u0382', 924), 123, 'k');
					color.a = GetOpacity(ratio, 0d, 1d);
				}
				else if (volume < significantThreshold)
				{
					// Significant band, normalised from Midpoint to significantThreshold at a
					// fixed alpha of 0.5.
					float ratio = (float)Normalize(volume, bounds.Midpoint, significantThreshold);
					float inverse = 1f - ratio;
					color = StyleFlags.AddColors(ChartSurface.ScaleColor(parameters.SignificantLevelsColorMin, inverse, 'χ', 985), ChartSurface.ScaleColor(parameters.SignificantLevelsColorMax, ratio, 'ľ', 288), 615, 'ɷ');
					color.a = 0.5f;
				}
				else
				{
					color = parameters.SignificantLevelsColorMax;
					color.a = 0.5f;
				}
				HeatmapCell cell = new HeatmapCell
				{
					Value = volume,
					Price = price,
					Bottom = bottom,
					Top = top,
					Color = color
				};
				column.cells.AddOrUpdate(price, cell, (key, existing) => cell);
			}
			// These values feed GetBidPoint (MaxPrice) and GetAskPoint (MinPrice).
			column.MaxPrice = state.GetScaleFactor();
			column.MinPrice = state.GetOffset();
			return column;
		}

		/// <summary>
		/// Turns each cell into a rectangle centred on the column, with the price bounds mapped to
		/// y. Height is bottomY minus topY, and the cache avoids repeated conversions of the same
		/// price.
		/// </summary>
		private List<Tuple<D2DRect, D2DColor>> BuildCellRectangles(HeatmapColumn column, float center, float halfWidth, double mean, double spread, Dictionary<double, float> priceCoordinates)
		{
			List<Tuple<D2DRect, D2DColor>> rectangles = new List<Tuple<D2DRect, D2DColor>>();
			if (column == null)
			{
				return rectangles;
			}
			if ((column.cells?.Count ?? 0) < 1)
			{
				return rectangles;
			}
			foreach (KeyValuePair<double, HeatmapCell> entry in column.cells)
			{
				HeatmapCell cell = entry.Value;
				if (cell == null)
				{
					continue;
				}
				float bottomY = PriceToY(cell.Bottom, ref priceCoordinates);
				float topY = PriceToY(cell.Top, ref priceCoordinates);
				float height = bottomY - topY;
				rectangles.Add(new Tuple<D2DRect, D2DColor>(new D2DRect(center - halfWidth, topY, 2f * halfWidth, height), cell.Color));
			}
			return rectangles;
		}

		/// <summary>
		/// Returns NaN when there is no column or when the check on MaxPrice holds, so Draw leaves
		/// a gap in the bid line.
		/// </summary>
		private D2DPoint GetBidPoint(HeatmapColumn column, float x, Dictionary<double, float> priceCoordinates)
		{
			if (column == null || StockChartDX.ITextEditorForm.Ⴗ(column.MaxPrice, 1022, 974))
			{
				return D2DPoint.NaN;
			}
			float y = PriceToY(column.MaxPrice, ref priceCoordinates);
			return new D2DPoint(x, y);
		}

		private D2DPoint GetAskPoint(HeatmapColumn column, float x, Dictionary<double, float> priceCoordinates)
		{
			if (column == null || StockChartDX.ITextEditorForm.Ⴗ(column.MinPrice, 0, 48))
			{
				return D2DPoint.NaN;
			}
			float y = PriceToY(column.MinPrice, ref priceCoordinates);
			return new D2DPoint(x, y);
		}

		/// <summary>
		/// Clamps to 0 below lower and to 1 above upper, and is linear between. The callers pass
		/// lower &lt; upper whenever the deviation is positive.
		/// </summary>
		private static double Normalize(double value, double lower, double upper)
		{
			if (value < lower)
			{
				return 0d;
			}
			if (value > upper)
			{
				return 1d;
			}
			return (value - lower) / (upper - lower);
		}

		/// <summary>
		/// Maps the value linearly onto 0.1 to 0.5 alpha, clamped at both ends, for example 0.25
		/// gives 0.2.
		/// </summary>
		private static float GetOpacity(double value, double lower, double upper)
		{
			if (value < lower)
			{
				return 0.1f;
			}
			if (value > upper)
			{
				return 0.5f;
			}
			double ratio = (value - lower) / (upper - lower);
			float range = 0.4f;
			return (float)(0.10000000149011612 + ratio * range);
		}

		/// <summary>
		/// With a null dictionary every call converts through Host. Otherwise each distinct price
		/// is converted once and stored.
		/// </summary>
		private float PriceToY(double price, ref Dictionary<double, float> priceCoordinates)
		{
			float y = float.NaN;
			if (priceCoordinates == null)
			{
				y = (float)Host.ToPanelCoordinate(price);
				return y;
			}
			if (priceCoordinates.TryGetValue(price, out y))
			{
				return y;
			}
			y = (float)Host.ToPanelCoordinate(price);
			priceCoordinates.Add(price, y);
			return y;
		}

		/// <summary>
		/// Without a symbol it returns 0.001 and leaves price unchanged. With no cache it computes
		/// the tick, snaps price with RoundTick and returns. With a cache it returns the stored
		/// tick if the key already holds a tuple. Otherwise it computes the tick, passes price and
		/// tick to OnDeleteSeriesEventArgs.Ⴅ to get the new price, and stores the tuple under that
		/// price.
		/// </summary>
		private static double GetTickSize(ref double price, SymbolSelection symbol, ref ConcurrentDictionary<double, Tuple<double, double>> tickSizes)
		{
			double tickSize = 0.001;
			if (symbol == null)
			{
				return tickSize;
			}
			if (tickSizes == null)
			{
				tickSize = AreaDrawing.ComputeMinTickValue<SymbolSelection>(symbol, price, 308, 'ą');
				price = calneVo.Extensions.RoundTick(price, tickSize);
				return tickSize;
			}
			Tuple<double, double> range = null;
			// With the null value, AddOrUpdate keeps any existing entry, so a non-null result
			// means the key was already cached.
			range = tickSizes.AddOrUpdate(price, range, (key, existing) => existing);
			if (range != null)
			{
				return range.Item2;
			}
			tickSize = AreaDrawing.ComputeMinTickValue<SymbolSelection>(symbol, price, 562, 'ȃ');
			price = StockChartDX.OnDeleteSeriesEventArgs.Ⴅ(price, tickSize, 288, 370);
			Tuple<double, double> created = new Tuple<double, double>(price, tickSize);
			tickSizes.AddOrUpdate(price, created, (key, existing) => created);
			return tickSize;
		}

		/// <summary>
		/// Returns null when there is no chart or when the psHeatmap entry is missing or not
		/// HeatmapParameters.
		/// </summary>
		private HeatmapParameters GetHeatmapParameters()
		{
			if (base.Chart == null)
			{
				return null;
			}
			base.Chart.ႣႷႥ.TryGetValue(PriceStyleEnum.psHeatmap, out PriceStyleParameters styleParameters);
			return styleParameters as HeatmapParameters;
		}

		internal static void DrawRectangleHelper<T0>(T0 a, D2DRect c, D2DColor e, float f, D2DDashStyle g, D2DCapStyle m, D2DCapStyle o, D2DCapStyle p, D2DLineJoinStyle v, float[] x, int y, char @as) where T0 : D2DGraphics
		{
			a.DrawRectangle(c, e, f, g, m, o, p, v, x);
		}

		/// <summary>
		/// Sets the control's Name to c, cast to string.
		/// </summary>
		internal static void SetControlName<T0, T1>(T1 a, T0 c, char e, short f) where T0 : class where T1 : Control
		{
			a.Name = (string)(object)c;
		}

		/// <summary>
		/// Used by Draw to decide whether a bid or ask point is added to its line.
		/// </summary>
		internal static bool IsPointNaN(ref D2DPoint a, int c, char e)
		{
			return a.IsNaN();
		}

		internal static int GetItemIndex<T0>(T0 a, short c, short e) where T0 : DrawItemEventArgs
		{
			return a.Index;
		}

		internal static double GetAveragePriceFor<T0, T1>(T0 a, T1 c, int e, short f) where T0 : OpenPosition where T1 : SymbolSelection
		{
			return a.GetRealAveragePrice(c);
		}

		internal static D2DLinearGradientBrush CreateGradientBrush<T0>(T0 a, D2DPoint c, D2DPoint e, D2DGradientStop[] f, D2DGradientExtendMode g, D2DGradientGamma m, char o, char p) where T0 : D2DDevice
		{
			return a.CreateLinearGradientBrush(c, e, f, g, m);
		}

		internal static double GetTotalDays(ref TimeSpan a, int c, char e)
		{
			return a.TotalDays;
		}

		/// <summary>
		/// One level in a column: its price, its value, the price span it covers and the colour
		/// chosen for it.
		/// </summary>
		private sealed class HeatmapCell
		{
			public D2DColor Color;
			public double Top;
			public double Bottom;
			public double Price;
			public double Value;
		}

		/// <summary>
		/// One bar's levels keyed by price, plus the two prices that Draw traces as the bid and ask
		/// lines.
		/// </summary>
		private sealed class HeatmapColumn
		{
			public double MinPrice;
			public double MaxPrice;
			public readonly ConcurrentDictionary<double, HeatmapCell> cells = new ConcurrentDictionary<double, HeatmapCell>();
		}
	}
}
