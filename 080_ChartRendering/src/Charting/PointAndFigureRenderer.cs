/*
 * Renders a point-and-figure chart from the series returned by the owning
 * AverageTrueRangeIndicator's GetLineWidth, and reports the price range that chart needs. Draw and
 * GetValueRange both read PointAndFigureParameters from the chart's PriceStyleSettings and choose
 * a builder by PriceSource: HL goes to the close-only builders, and every other source goes to the
 * builders that use each bar's high and low. Each draw runs the same column state machine twice
 * over the visible bars. The first run counts columns to size them to the plot width. The second
 * paints X and O boxes, fills BarPositions and records per-bar direction and box counts through
 * RecordColumn. GetBoxSize and GetReversalSize feed both the drawing and the range code, so the
 * scale and the columns use the same box and reversal sizes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace Charting
{
	internal sealed class PointAndFigureRenderer : SeriesIndicator
	{
		internal static decimal NormalizeDecimal(decimal value, char key, int salt) => value / 1.000000000000000000000000000000000m;

		/// <summary>
		/// Does nothing when graphics or the point-and-figure parameters are missing. Any exception
		/// goes to Chart.LogError when Chart is set and is dropped otherwise, so drawing never
		/// throws to the caller.
		/// </summary>
		public override void Draw(D2DGraphics graphics, bool redraw = false)
		{
			try
			{
				StockChartDX.PointAndFigureParameters pointAndFigureParameters = GetParameters();
				if (null == graphics)
				{
					return;
				}
				if (pointAndFigureParameters == null)
				{
					return;
				}
				// HL routes to the close-only builder, while Close and every other source draw
				// from bar highs and lows.
				switch (pointAndFigureParameters.PriceSource)
				{
				case StockChartDX.PointAndFigureParameters.PriceSourceEnum.HL:
					DrawForHighLowSource(graphics, pointAndFigureParameters);
					break;
				default:
					DrawForDefaultSource(graphics, pointAndFigureParameters);
					break;
				}
			}
			catch (Exception ex)
			{
				base.Chart?.LogError(ex);
			}
		}

		/// <summary>
		/// Both bounds stay NaN unless a builder finds a usable bar. The source choice mirrors
		/// Draw, so the value scale follows the same kind of columns that get painted.
		/// </summary>
		public override void GetValueRange(out double minimum, out double maximum)
		{
			minimum = (maximum = double.NaN);
			try
			{
				StockChartDX.PointAndFigureParameters parameters = GetParameters();
				// GetPriceSource treats missing parameters as Close, which selects
				// GetBarSpanRange; that method then returns NaN because the parameters are null.
				StockChartDX.PointAndFigureParameters.PriceSourceEnum priceSourceEnum = GetPriceSource(parameters);
				if (priceSourceEnum == StockChartDX.PointAndFigureParameters.PriceSourceEnum.HL)
				{
					GetSingleValueRange(out minimum, out maximum, parameters);
				}
				else
				{
					GetBarSpanRange(out minimum, out maximum, parameters);
				}
			}
			catch (Exception ex)
			{
				base.Chart?.LogError(ex);
			}
		}

		/// <summary>
		/// Gives the price height of one box. A missing indicator, series or parameters, an empty
		/// series or an unknown SizeMode all yield 1.0. Points returns the fixed size, Percent
		/// takes PercentBoxSize percent of a reference price, and ATR asks the indicator for its
		/// average true range over ATRPeriods.
		/// </summary>
		private static double GetBoxSize(AverageTrueRangeIndicator indicator, StockChartDX.PointAndFigureParameters parameters)
		{
			if (null == indicator)
			{
				return 1.0;
			}
			if (indicator.GetLineWidth() == null)
			{
				return 1.0;
			}
			if (OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), 'Ə', 390) < 1)
			{
				return 1.0;
			}
			if (null == parameters)
			{
				return 1.0;
			}
			switch (parameters.SizeMode)
			{
			case StockChartDX.PointAndFigureParameters.BoxSizeMode.Points:
				return parameters.PointsBoxSize;
			case StockChartDX.PointAndFigureParameters.BoxSizeMode.Percent:
			{
				if (parameters.PriceSource == StockChartDX.PointAndFigureParameters.PriceSourceEnum.Close)
				{
					// With a Close source the reference is the value GetLastPriceValue returns for
					// the series: a value of 50 at 2 percent gives 50 * 2 * 0.01 = 1.0.
					return SupportResistanceZonesLengthExtensions.GetLastPriceValue<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), 694, 'ˉ') * parameters.PercentBoxSize * 0.01;
				}
				DateTime date = default(DateTime);
				double open = 0.0;
				double high = 0.0;
				double low = 0.0;
				double close = 0.0;
				double volume = 0.0;
				// Other sources use the mean of the open, high, low and close that ReadLastBar
				// fills in: for 10, 12, 8 and 10 at 2 percent, 40 * 0.25 * 2 * 0.01 = 0.2.
				CursorController.ReadLastBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), ref date, ref open, ref high, ref low, ref close, ref volume, 'X', 115);
				return (open + high + low + close) * 0.25 * parameters.PercentBoxSize * 0.01;
			}
			case StockChartDX.PointAndFigureParameters.BoxSizeMode.ATR:
				return indicator.AverageTrueRange(parameters.ATRPeriods);
			default:
				return 1.0;
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static int GetReversalSize(StockChartDX.PointAndFigureParameters parameters)
		{
			if (null == parameters)
			{
				return 3;
			}
			return parameters.ReversalSize;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static StockChartDX.PointAndFigureParameters.PriceSourceEnum GetPriceSource(StockChartDX.PointAndFigureParameters parameters)
		{
			if (null == parameters)
			{
				return StockChartDX.PointAndFigureParameters.PriceSourceEnum.Close;
			}
			return parameters.PriceSource;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private void DrawForDefaultSource(D2DGraphics graphics, StockChartDX.PointAndFigureParameters parameters)
		{
			DrawBarRangeColumns(graphics, parameters);
		}

		/// <summary>
		/// Builds columns from each bar's high and low. The first pass only counts columns so that
		/// columnWidth can split the plot among them. The second pass replays the same state
		/// machine and paints each column at the moment the next one starts, so the column still
		/// open at the end is painted after the loop. direction is 0 before the first usable bar, 1
		/// for an up (X) column and 2 for a down (O) column.
		/// </summary>
		private void DrawBarRangeColumns(D2DGraphics graphics, StockChartDX.PointAndFigureParameters parameters)
		{
			try
			{
				if (null == Owner)
				{
					return;
				}
				if (Owner.GetHost() == null)
				{
					return;
				}
				if (base.Chart == null)
				{
					return;
				}
				if (null == graphics)
				{
					return;
				}
				AverageTrueRangeIndicator indicator = Owner as AverageTrueRangeIndicator;
				if (indicator == null)
				{
					return;
				}
				if (indicator.GetLineWidth() == null)
				{
					return;
				}
				int barCount = OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), '\u02DD', 724);
				if (barCount < 1)
				{
					return;
				}
				if (null == parameters)
				{
					return;
				}
				D2DColor upColor = parameters.UpColor;
				D2DColor downColor = parameters.DownColor;
				// This is the horizontal room for columns, with the price scale and right margin
				// removed. The last-price line later uses a wider span that keeps the right
				// margin.
				int width = base.Chart.plotWidth - base.Chart.PriceScaleWidth - base.Chart.RightMargin;
				double left = 0.0;
				double right = 0.0;
				double lowerY = 0.0;
				double upperY = 0.0;
				double columnX = 0.0;
				double boxSize = GetBoxSize(indicator, parameters);
				int reversal = GetReversalSize(parameters);
				double high = 0.0;
				double low = 0.0;
				double columnTop = 0.0;
				double columnBottom = 0.0;
				int direction = 0;
				int boxes = 0;
				int columns = 0;
				int count = 0;
				int up = 1;
				int down = 2;
				// These per-bar lists are emptied here so that RecordColumn rebuilds them from
				// scratch on every draw.
				base.Chart.BoxCounts.Clear();
				base.Chart.BoxMarkers.Clear();
				base.Chart.ColumnDirections.Clear();
				int lineWidth = Owner.GetLineWidth();
				LineStyle lineStyle = Owner.GetStrokeStyle();
				// A negative first visible bar is moved to 0 before either loop reads bars.
				if (base.Chart.FirstVisibleBar < 0)
				{
					base.Chart.FirstVisibleBar = 0;
				}
				base.Chart.BarPositions.Clear();
				int end = base.Chart.LastVisibleBar + 1;
				DateTime date = default(DateTime);
				double open = 0.0;
				double close = 0.0;
				double volume = 0.0;
				// This pass goes up to barCount, like the drawing pass, so both passes count the
				// same columns.
				for (int i = base.Chart.FirstVisibleBar; i < end && i < barCount; i++)
				{
					PriceLevelGroup.ReadBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), i, ref date, ref open, ref high, ref low, ref close, ref volume, '\u0099', 'ã');
					// Bars whose high or low is near zero are skipped and leave the column state
					// unchanged.
					if (DateTimeConversions.IsNearZero(high) || DateTimeConversions.IsNearZero(low))
					{
						continue;
					}
					// An up column first grows by whole boxes above its top. With top 105, box 1
					// and high 107.4, count is (int)2.4 = 2 and the top becomes 107. The reversal
					// test runs only when the bar adds no box.
					if (direction == up)
					{
						count = (int)((high - columnTop) / boxSize);
						if (count > 0)
						{
							boxes += count;
							columnTop += count * boxSize;
						}
						else
						{
							// Reversal is measured from the up column's top down to the bar's low.
							// With top 107 and low 103.5 the count is 3, which meets a reversal of
							// 3, so a down column of 3 boxes starts with its bottom at 104.
							count = (int)((columnTop - low) / boxSize);
							if (count >= reversal)
							{
								direction = down;
								boxes = count;
								columns++;
								columnBottom = columnTop - count * boxSize;
							}
						}
					}
					else if (direction == down)
					{
						// A down column mirrors the up case. It extends by whole boxes below its
						// bottom, and only when it adds none does it check whether the high sits
						// at least reversal boxes above the bottom.
						count = (int)((columnBottom - low) / boxSize);
						if (count > 0)
						{
							boxes += count;
							columnBottom -= count * boxSize;
						}
						else
						{
							count = (int)((high - columnBottom) / boxSize);
							if (count >= reversal)
							{
								direction = up;
								boxes = count;
								columns++;
								columnTop = columnBottom + count * boxSize;
							}
						}
					}
					else
					{
						// The first usable bar opens an up column whose top is the bar's high, not
						// snapped to a box multiple. Its box count comes from
						// PriceStyleEnumExtensions.FloorValue applied to the high-low span less
						// reversal boxes, in boxes, plus 0.5, and the bottom sits that many boxes
						// below the high.
						direction = up;
						count = (int)PriceStyleEnumExtensions.FloorValue((high - (low + boxSize * reversal)) / boxSize + 0.5, 857, 872);
						boxes = count;
						columnTop = high;
						columnBottom = high - count * boxSize;
						columns = 1;
					}
				}
				// ColumnCount exposes the first pass's total before the state is reset for
				// drawing. With no columns the method returns here, so not even the last-price
				// line is drawn.
				base.Chart.ColumnCount = columns;
				direction = 0;
				int drawnDirection = 0;
				columnX = 0.0;
				if (columns == 0)
				{
					return;
				}
				// Each column gets an equal integer width after RightMargin is taken from width
				// once more. For example, width 600 with margin 20 and 29 columns gives 580 / 29 =
				// 20.
				int columnWidth = (int)PriceStyleEnumExtensions.FloorValue((width - base.Chart.RightMargin) / (float)columns, 277, 292);
				columns = 0;
				// This loop runs to the last visible bar even past barCount, so RecordColumn still
				// receives those indices.
				for (int i = base.Chart.FirstVisibleBar; i < end; i++)
				{
					if (i < barCount)
					{
						PriceLevelGroup.ReadBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), i, ref date, ref open, ref high, ref low, ref close, ref volume, 'µ', 'Ï');
						if (!DateTimeConversions.IsNearZero(high) && !DateTimeConversions.IsNearZero(low))
						{
							bool visible = i >= base.Chart.FirstVisibleBar && i <= base.Chart.LastVisibleBar;
							if (direction == up)
							{
								count = (int)((high - columnTop) / boxSize);
								if (count > 0)
								{
									boxes += count;
									columnTop += count * boxSize;
								}
								else
								{
									count = (int)((columnTop - low) / boxSize);
									if (count >= reversal)
									{
										// A finished up column is painted only once its reversal
										// is known. At that point boxes still holds the old
										// column's size, and each box from the top downward
										// becomes an X made of two diagonals across columnWidth.
										if (visible)
										{
											double price = columnTop;
											for (int n = 0; n < boxes; n++)
											{
												upperY = Owner.ConvertToPixel(price);
												price -= boxSize;
												lowerY = Owner.ConvertToPixel(price);
												left = columnX;
												right = columnX + columnWidth;
												ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, (float)left, (float)upperY, (float)right, (float)lowerY, upColor, lineWidth, DateTimeConversions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 244, 152);
												ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, (float)right, (float)upperY, (float)left, (float)lowerY, upColor, lineWidth, DateTimeConversions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 764, 656);
											}
											// drawnDirection keeps the kind of the last painted
											// column so that the step after the loop can tell
											// whether the open column still needs painting.
											drawnDirection = up;
										}
										direction = down;
										boxes = count;
										if (visible)
										{
											columns++;
											// columnX moves right by one column only after the
											// finished column is painted, so the new column sits
											// beside it.
											columnX += columnWidth;
										}
										columnBottom = columnTop - count * boxSize;
									}
								}
							}
							else if (direction == down)
							{
								count = (int)((columnBottom - low) / boxSize);
								if (count > 0)
								{
									boxes += count;
									columnBottom -= count * boxSize;
								}
								else
								{
									count = (int)((high - columnBottom) / boxSize);
									if (count >= reversal)
									{
										if (visible)
										{
											// O boxes are drawn upward starting one box below the
											// bottom. With bottom 104, box 1 and 3 boxes, the
											// ellipses cover 103 to 104, 104 to 105 and 105 to
											// 106.
											double price = columnBottom - boxSize;
											for (int n = 0; n < boxes; n++)
											{
												lowerY = Owner.ConvertToPixel(price);
												price += boxSize;
												upperY = Owner.ConvertToPixel(price);
												StockChartDX.PointAndFigureParameters.DrawStyledEllipse<D2DGraphics>(graphics, (float)columnX, (float)upperY, columnWidth, (float)(lowerY - upperY), downColor, lineWidth, DateTimeConversions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 52, 63);
											}
											drawnDirection = down;
										}
										direction = up;
										boxes = count;
										if (visible)
										{
											columns++;
											columnX += columnWidth;
										}
										columnTop = columnBottom + count * boxSize;
									}
								}
							}
							else
							{
								direction = up;
								count = (int)PriceStyleEnumExtensions.FloorValue((high - (low + boxSize * reversal)) / boxSize + 0.5, 74, 123);
								boxes = count;
								columnTop = high;
								columnBottom = high - count * boxSize;
								if (visible)
								{
									columns = 1;
								}
							}
							// BarPositions maps each bar index to the centre of the column the bar
							// ended in; with columnWidth 20 and columnX 40 that is 50. This runs
							// after the reversal step, so a bar that reverses maps to the new
							// column.
							if (visible && !base.Chart.BarPositions.ContainsKey(i))
							{
								base.Chart.BarPositions.Add(i, columnX + columnWidth * 0.5);
							}
						}
					}
					// RecordColumn runs for every index, including skipped bars and indices at or
					// past barCount. ColumnDirections and BoxCounts therefore get one entry per
					// index in the visible range.
					RecordColumn(indicator, i, barCount, direction, boxes, 'Σ', 1002, '\u008B', '\u0083', '\u0307', 848);
				}
				// No reversal ever painted the column that is still open. drawnDirection is 0
				// before any reversal and otherwise names the last painted column, which differs
				// from the open one. The open column is therefore painted here when it has boxes
				// and fewer boxes than barCount.
				if (boxes > 0 && boxes < barCount && direction != drawnDirection)
				{
					if (direction == up)
					{
						double price = columnTop;
						for (int n = 0; n < boxes; n++)
						{
							upperY = Owner.ConvertToPixel(price);
							price -= boxSize;
							lowerY = Owner.ConvertToPixel(price);
							left = columnX;
							right = columnX + columnWidth;
							ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, (float)left, (float)upperY, (float)right, (float)lowerY, upColor, lineWidth, DateTimeConversions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 54, 90);
							ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, (float)right, (float)upperY, (float)left, (float)lowerY, upColor, lineWidth, DateTimeConversions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 10, 102);
						}
					}
					else if (direction == down)
					{
						double price = columnBottom - boxSize;
						for (int n = 0; n < boxes; n++)
						{
							lowerY = Owner.ConvertToPixel(price);
							price += boxSize;
							upperY = Owner.ConvertToPixel(price);
							graphics.DrawEllipse((float)columnX, (float)upperY, columnWidth, (float)(lowerY - upperY), downColor, lineWidth, DateTimeConversions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
						}
					}
				}
				// The last-price line runs from x 0 to the plot width less the price scale, at the
				// pixel for the series' GetLastPrice value.
				if (parameters.DrawLastPriceLine)
				{
					float lastPriceY = (float)Owner.ConvertToPixel(indicator.GetLineWidth().GetLastPrice());
					width = base.Chart.plotWidth - base.Chart.PriceScaleWidth;
					graphics.DrawLine(0f, lastPriceY, width, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
				}
			}
			catch (Exception ex)
			{
				base.Chart?.LogError(ex);
			}
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private void DrawForHighLowSource(D2DGraphics graphics, StockChartDX.PointAndFigureParameters parameters)
		{
			DrawSingleValueColumns(graphics, parameters);
		}

		/// <summary>
		/// This is the same two-pass builder as DrawBarRangeColumns, but driven only by each bar's
		/// close. Both extension and reversal are measured from that one price, and the first
		/// column is a single box hanging below the first close.
		/// </summary>
		private void DrawSingleValueColumns(D2DGraphics graphics, StockChartDX.PointAndFigureParameters parameters)
		{
			try
			{
				if (null == Owner)
				{
					return;
				}
				if (Owner.GetHost() == null)
				{
					return;
				}
				if (base.Chart == null)
				{
					return;
				}
				if (null == graphics)
				{
					return;
				}
				AverageTrueRangeIndicator indicator = Owner as AverageTrueRangeIndicator;
				if (indicator == null)
				{
					return;
				}
				if (indicator.GetLineWidth() == null)
				{
					return;
				}
				int barCount = OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), '\u02BB', 690);
				if (barCount < 1)
				{
					return;
				}
				if (null == parameters)
				{
					return;
				}
				D2DColor upColor = parameters.UpColor;
				D2DColor downColor = parameters.DownColor;
				int width = base.Chart.plotWidth - base.Chart.PriceScaleWidth - base.Chart.RightMargin;
				double left = 0.0;
				double right = 0.0;
				double lowerY = 0.0;
				double upperY = 0.0;
				double columnX = 0.0;
				double boxSize = GetBoxSize(indicator, parameters);
				int reversal = GetReversalSize(parameters);
				double close = 0.0;
				double columnTop = 0.0;
				double columnBottom = 0.0;
				int direction = 0;
				int boxes = 0;
				int columns = 0;
				int count = 0;
				int up = 1;
				int down = 2;
				base.Chart.BoxCounts.Clear();
				base.Chart.BoxMarkers.Clear();
				base.Chart.ColumnDirections.Clear();
				int lineWidth = Owner.GetLineWidth();
				LineStyle lineStyle = Owner.GetStrokeStyle();
				if (base.Chart.FirstVisibleBar < 0)
				{
					base.Chart.FirstVisibleBar = 0;
				}
				base.Chart.BarPositions.Clear();
				int end = base.Chart.LastVisibleBar + 1;
				// Like the bar-span builder, this first pass includes the last bar.
				for (int i = base.Chart.FirstVisibleBar; i < end && i < barCount; i++)
				{
					DataFeed.BarInterface bar = PriceHelpers.GetBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), i, 'ƺ', 499);
					// A missing bar yields NaN as its close. Usable closes go through the same up,
					// down and opening branches as in the high-low builder.
					close = (bar == null) ? double.NaN : ChartStateRecord.GetClosePrice<DataFeed.BarInterface>(bar, 593, 590);
					if (DateTimeConversions.IsNearZero(close))
					{
						continue;
					}
					if (direction == up)
					{
						// Take box 1 and reversal 3 with an up column topped at 20. A close of
						// 21.6 adds (int)1.6 = 1 box, raising the top to 21. A later close of 16.9
						// adds none but gives (int)4.1 = 4 boxes down, so a 4-box down column
						// starts with its bottom at 17.
						count = (int)((close - columnTop) / boxSize);
						if (count > 0)
						{
							boxes += count;
							columnTop += count * boxSize;
						}
						else
						{
							count = (int)((columnTop - close) / boxSize);
							if (count >= reversal)
							{
								direction = down;
								boxes = count;
								columns++;
								columnBottom = columnTop - count * boxSize;
							}
						}
					}
					else if (direction == down)
					{
						count = (int)((columnBottom - close) / boxSize);
						if (count > 0)
						{
							boxes += count;
							columnBottom -= count * boxSize;
						}
						else
						{
							count = (int)((close - columnBottom) / boxSize);
							if (count >= reversal)
							{
								direction = up;
								boxes = count;
								columns++;
								columnTop = columnBottom + count * boxSize;
							}
						}
					}
					else
					{
						// The first close opens an up column of exactly one box, running from the
						// close down to the close minus boxSize.
						direction = up;
						count = 1;
						boxes = count;
						columnTop = close;
						columnBottom = close - count * boxSize;
						columns = 1;
					}
				}
				base.Chart.ColumnCount = columns;
				direction = 0;
				int drawnDirection = 0;
				columnX = 0.0;
				if (columns == 0)
				{
					return;
				}
				// The width per column is computed as in DrawBarRangeColumns, from the column
				// count of the first pass.
				int columnWidth = (int)PriceStyleEnumExtensions.FloorValue((width - base.Chart.RightMargin) / (float)columns, 64, 113);
				columns = 0;
				for (int i = base.Chart.FirstVisibleBar; i < end; i++)
				{
					if (i < barCount)
					{
						DataFeed.BarInterface bar = PriceHelpers.GetBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), i, '.', 103);
						close = (bar == null) ? double.NaN : ChartStateRecord.GetClosePrice<DataFeed.BarInterface>(bar, 580, 603);
						if (!DateTimeConversions.IsNearZero(close))
						{
							bool visible = i >= base.Chart.FirstVisibleBar && i <= base.Chart.LastVisibleBar;
							if (direction == up)
							{
								count = (int)((close - columnTop) / boxSize);
								if (count > 0)
								{
									boxes += count;
									columnTop += count * boxSize;
								}
								else
								{
									count = (int)((columnTop - close) / boxSize);
									if (count >= reversal)
									{
										// As in the high-low builder, a finished column is painted
										// at the moment it reverses, using the box count it had
										// reached.
										if (visible)
										{
											double price = columnTop;
											for (int n = 0; n < boxes; n++)
											{
												upperY = Owner.ConvertToPixel(price);
												price -= boxSize;
												lowerY = Owner.ConvertToPixel(price);
												left = columnX;
												right = columnX + columnWidth;
												ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, (float)left, (float)upperY, (float)right, (float)lowerY, upColor, lineWidth, DateTimeConversions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 721, 701);
												ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, (float)right, (float)upperY, (float)left, (float)lowerY, upColor, lineWidth, DateTimeConversions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 621, 513);
											}
											drawnDirection = up;
										}
										direction = down;
										boxes = count;
										if (visible)
										{
											columns++;
											columnX += columnWidth;
										}
										columnBottom = columnTop - count * boxSize;
									}
								}
							}
							else if (direction == down)
							{
								count = (int)((columnBottom - close) / boxSize);
								if (count > 0)
								{
									boxes += count;
									columnBottom -= count * boxSize;
								}
								else
								{
									count = (int)((close - columnBottom) / boxSize);
									if (count >= reversal)
									{
										if (visible)
										{
											double price = columnBottom - boxSize;
											for (int n = 0; n < boxes; n++)
											{
												lowerY = Owner.ConvertToPixel(price);
												price += boxSize;
												upperY = Owner.ConvertToPixel(price);
												StockChartDX.PointAndFigureParameters.DrawStyledEllipse<D2DGraphics>(graphics, (float)columnX, (float)upperY, columnWidth, (float)(lowerY - upperY), downColor, lineWidth, DateTimeConversions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 26, 17);
											}
											drawnDirection = down;
										}
										direction = up;
										boxes = count;
										if (visible)
										{
											columns++;
											columnX += columnWidth;
										}
										columnTop = columnBottom + count * boxSize;
									}
								}
							}
							else
							{
								direction = up;
								count = 1;
								boxes = count;
								columnTop = close;
								columnBottom = close - count * boxSize;
								if (visible)
								{
									columns = 1;
								}
							}
							if (visible && !base.Chart.BarPositions.ContainsKey(i))
							{
								base.Chart.BarPositions.Add(i, columnX + columnWidth * 0.5);
							}
						}
					}
					// Records this index's direction and box count in the same way as the high-low
					// builder, including indices past barCount.
					RecordColumn(indicator, i, barCount, direction, boxes, 'K', 2, 'ϭ', 'ϥ', 'Σ', 1012);
				}
				// Paints the column still open after the last bar, under the same condition as
				// DrawBarRangeColumns.
				if (boxes > 0 && boxes < barCount && direction != drawnDirection)
				{
					if (direction == up)
					{
						double price = columnTop;
						for (int n = 0; n < boxes; n++)
						{
							upperY = Owner.ConvertToPixel(price);
							price -= boxSize;
							lowerY = Owner.ConvertToPixel(price);
							left = columnX;
							right = columnX + columnWidth;
							ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, (float)left, (float)upperY, (float)right, (float)lowerY, upColor, lineWidth, DateTimeConversions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 469, 441);
							ChartUtilities.DrawStyledLine<D2DGraphics>(graphics, (float)right, (float)upperY, (float)left, (float)lowerY, upColor, lineWidth, DateTimeConversions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 103, 11);
						}
					}
					else if (direction == down)
					{
						double price = columnBottom - boxSize;
						for (int n = 0; n < boxes; n++)
						{
							lowerY = Owner.ConvertToPixel(price);
							price += boxSize;
							upperY = Owner.ConvertToPixel(price);
							StockChartDX.PointAndFigureParameters.DrawStyledEllipse<D2DGraphics>(graphics, (float)columnX, (float)upperY, columnWidth, (float)(lowerY - upperY), downColor, lineWidth, DateTimeConversions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 9, 2);
						}
					}
				}
				if (parameters.DrawLastPriceLine)
				{
					float lastPriceY = (float)Owner.ConvertToPixel(indicator.GetLineWidth().GetLastPrice());
					width = base.Chart.plotWidth - base.Chart.PriceScaleWidth;
					graphics.DrawLine(0f, lastPriceY, width, lastPriceY, parameters.LastPriceLineColor, parameters.LastPriceLineWidth, parameters.LastPriceLineStyle, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
				}
			}
			catch (Exception ex)
			{
				base.Chart?.LogError(ex);
			}
		}

		/// <summary>
		/// Appends one ColumnDirections entry and one BoxCounts entry for a bar index, keyed by the
		/// bar's Julian date. The date is NaN when the index is at or past barCount or the bar is
		/// missing. Direction 1 is stored as 1, and every other value, including 0 before the first
		/// column, is stored as -1. It then walks back over the trailing run of matching
		/// directions, so every bar in the current column reports the column's latest box count.
		/// </summary>
		private void RecordColumn(AverageTrueRangeIndicator indicator, int index, int barCount, int direction, int boxes, char barKey, short barSeed, char dateKey, char dateSeed, char roundKey, int roundSeed)
		{
			double barDate = double.NaN;
			if (index < barCount)
			{
				DataFeed.BarInterface bar = PriceHelpers.GetBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), index, barKey, barSeed);
				barDate = (bar == null) ? double.NaN : DateTimeConversions.ToJulianDate(ColoredAreaDataExtensions.GetBarDate<DataFeed.BarInterface>(bar, dateKey, dateSeed));
			}
			int columnDirection = -1;
			if (direction == 1)
			{
				columnDirection = 1;
			}
			base.Chart.ColumnDirections.Add(new PriceRange(barDate, columnDirection));
			base.Chart.BoxCounts.Add(new PriceRange(barDate, boxes));
			int total = base.Chart.ColumnDirections.Count;
			// With a single entry there is no earlier bar to update.
			if (total <= 1)
			{
				return;
			}
			for (int n = total - 1; n != -1; n--)
			{
				// The stored direction is read back through OhlcSeriesPainter.RoundValue and cast
				// to int, and the walk stops at the first entry from the previous column. For
				// example, directions 1, 1, -1, -1 with boxes now 5 rewrite the last two BoxCounts
				// to 5 and stop at the second entry.
				if ((int)OhlcSeriesPainter.RoundValue(base.Chart.ColumnDirections[n].Max, roundKey, roundSeed) != columnDirection)
				{
					break;
				}
				base.Chart.BoxCounts[n].Max = boxes;
			}
		}

		/// <summary>
		/// Replays the high-low column state machine without drawing, tracking column tops for
		/// maximum and column bottoms for minimum over the visible bars. It also clears BoxCounts,
		/// BoxMarkers and ColumnDirections on the chart. Both bounds come back NaN on missing
		/// inputs, an empty series, or when no usable bar is seen.
		/// </summary>
		private void GetBarSpanRange(out double minimum, out double maximum, StockChartDX.PointAndFigureParameters parameters)
		{
			maximum = double.NaN;
			minimum = double.NaN;
			try
			{
				if (null == Owner)
				{
					return;
				}
				if (Owner.GetHost() == null)
				{
					return;
				}
				if (base.Chart == null)
				{
					return;
				}
				if (null == parameters)
				{
					return;
				}
				AverageTrueRangeIndicator indicator = Owner as AverageTrueRangeIndicator;
				if (indicator == null)
				{
					return;
				}
				if (indicator.GetLineWidth() == null)
				{
					return;
				}
				int barCount = OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), 'ɸ', 625);
				if (barCount < 1)
				{
					return;
				}
				double boxSize = GetBoxSize(indicator, parameters);
				int reversal = GetReversalSize(parameters);
				double high = 0.0;
				double low = 0.0;
				double columnTop = 0.0;
				double columnBottom = 0.0;
				int direction = 0;
				int count = 0;
				int up = 1;
				int down = 2;
				base.Chart.BoxCounts.Clear();
				base.Chart.BoxMarkers.Clear();
				base.Chart.ColumnDirections.Clear();
				// The bounds start at opposite infinities. If no bar updates them, the finally
				// block turns them into NaN.
				maximum = double.NegativeInfinity;
				minimum = double.PositiveInfinity;
				int end = base.Chart.LastVisibleBar + 1;
				DateTime date = default(DateTime);
				double open = 0.0;
				double close = 0.0;
				double volume = 0.0;
				for (int i = base.Chart.FirstVisibleBar; i < end; i++)
				{
					// Like the drawing passes, this includes the last bar.
					if (i >= barCount)
					{
						continue;
					}
					PriceLevelGroup.ReadBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), i, ref date, ref open, ref high, ref low, ref close, ref volume, '\u033E', '\u0344');
					if (DateTimeConversions.IsNearZero(high) || DateTimeConversions.IsNearZero(low))
					{
						continue;
					}
					if (direction == up)
					{
						// maximum is updated through RectangleTool.ClampMax whenever the top
						// rises, and minimum through OnFlatOpenPositionArgs.SelectMathResult
						// whenever the bottom falls. A reversal updates the bound on the side the
						// new column extends toward.
						count = (int)((high - columnTop) / boxSize);
						if (count > 0)
						{
							columnTop += count * boxSize;
							maximum = RectangleTool.ClampMax(maximum, columnTop, 457, 'Ǖ');
						}
						else
						{
							count = (int)((columnTop - low) / boxSize);
							if (count >= reversal)
							{
								direction = down;
								columnBottom = columnTop - count * boxSize;
								minimum = OnFlatOpenPositionArgs.SelectMathResult(minimum, columnBottom, 585, 633);
							}
						}
					}
					else if (direction == down)
					{
						count = (int)((columnBottom - low) / boxSize);
						if (count > 0)
						{
							columnBottom -= count * boxSize;
							minimum = OnFlatOpenPositionArgs.SelectMathResult(minimum, columnBottom, 829, 781);
						}
						else
						{
							count = (int)((high - columnBottom) / boxSize);
							if (count >= reversal)
							{
								direction = up;
								columnTop = columnBottom + count * boxSize;
								maximum = RectangleTool.ClampMax(maximum, columnTop, 155, '\u0087');
							}
						}
					}
					else
					{
						direction = up;
						count = (int)PriceStyleEnumExtensions.FloorValue((high - (low + boxSize * reversal)) / boxSize + 0.5, 329, 376);
						columnTop = high;
						columnBottom = high - count * boxSize;
						// The opening column sets both bounds from its own top and bottom, so the
						// infinite seeds are replaced rather than combined.
						maximum = RectangleTool.ClampMax(columnTop, columnBottom, 553, 'ȵ');
						minimum = OnFlatOpenPositionArgs.SelectMathResult(columnTop, columnBottom, 838, 886);
					}
				}
			}
			catch (Exception ex)
			{
				base.Chart?.LogError(ex);
			}
			finally
			{
				// This runs even after a logged exception, so a caller never receives infinite
				// bounds.
				if (double.IsInfinity(maximum) || double.IsInfinity(minimum))
				{
					maximum = double.NaN;
					minimum = double.NaN;
				}
			}
		}

		/// <summary>
		/// This is the close-only counterpart of GetBarSpanRange. It likewise includes the last
		/// bar.
		/// </summary>
		private void GetSingleValueRange(out double minimum, out double maximum, StockChartDX.PointAndFigureParameters parameters)
		{
			// Unlike GetBarSpanRange, this method leaves the chart's ColumnDirections, BoxCounts
			// and BoxMarkers untouched.
			maximum = double.NaN;
			minimum = double.NaN;
			try
			{
				if (null == Owner)
				{
					return;
				}
				if (Owner.GetHost() == null)
				{
					return;
				}
				if (base.Chart == null)
				{
					return;
				}
				if (null == parameters)
				{
					return;
				}
				AverageTrueRangeIndicator indicator = Owner as AverageTrueRangeIndicator;
				if (indicator == null)
				{
					return;
				}
				if (indicator.GetLineWidth() == null)
				{
					return;
				}
				int barCount = OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), '$', 45);
				if (barCount < 1)
				{
					return;
				}
				double boxSize = GetBoxSize(indicator, parameters);
				int reversal = GetReversalSize(parameters);
				double close = 0.0;
				double columnTop = 0.0;
				double columnBottom = 0.0;
				int direction = 0;
				int count = 0;
				int up = 1;
				int down = 2;
				maximum = double.NegativeInfinity;
				minimum = double.PositiveInfinity;
				int end = base.Chart.LastVisibleBar + 1;
				for (int i = base.Chart.FirstVisibleBar; i < end; i++)
				{
					if (i >= barCount)
					{
						continue;
					}
					DataFeed.BarInterface bar = PriceHelpers.GetBar<DataFeed.BarSerieInterface>(indicator.GetLineWidth(), i, ' ', 105);
					close = (bar == null) ? double.NaN : ChartStateRecord.GetClosePrice<DataFeed.BarInterface>(bar, 405, 394);
					if (DateTimeConversions.IsNearZero(close))
					{
						continue;
					}
					if (direction == up)
					{
						count = (int)((close - columnTop) / boxSize);
						if (count > 0)
						{
							columnTop += count * boxSize;
							maximum = RectangleTool.ClampMax(maximum, columnTop, 639, 'ɣ');
						}
						else
						{
							count = (int)((columnTop - close) / boxSize);
							if (count >= reversal)
							{
								direction = down;
								columnBottom = columnTop - count * boxSize;
								minimum = OnFlatOpenPositionArgs.SelectMathResult(minimum, columnBottom, 750, 734);
							}
						}
					}
					else if (direction == down)
					{
						count = (int)((columnBottom - close) / boxSize);
						if (count > 0)
						{
							columnBottom -= count * boxSize;
							minimum = OnFlatOpenPositionArgs.SelectMathResult(minimum, columnBottom, 230, 214);
						}
						else
						{
							count = (int)((close - columnBottom) / boxSize);
							if (count >= reversal)
							{
								direction = up;
								columnTop = columnBottom + count * boxSize;
								maximum = RectangleTool.ClampMax(maximum, columnTop, 473, 'ǅ');
							}
						}
					}
					else
					{
						// The opening close spans one box, so the first bounds come from the close
						// and the close minus boxSize.
						direction = up;
						count = 1;
						columnTop = close;
						columnBottom = close - count * boxSize;
						minimum = OnFlatOpenPositionArgs.SelectMathResult(columnTop, columnBottom, 44, 28);
						maximum = RectangleTool.ClampMax(columnTop, columnBottom, 862, '\u0342');
					}
				}
			}
			catch (Exception ex)
			{
				base.Chart?.LogError(ex);
			}
			finally
			{
				if (double.IsInfinity(maximum) || double.IsInfinity(minimum))
				{
					maximum = double.NaN;
					minimum = double.NaN;
				}
			}
		}

		/// <summary>
		/// Returns the chart's point-and-figure settings. It returns null when Chart is missing,
		/// when there is no psPointAndFigure entry, or when the entry is not a
		/// PointAndFigureParameters.
		/// </summary>
		private StockChartDX.PointAndFigureParameters GetParameters()
		{
			if (base.Chart == null)
			{
				return null;
			}
			PriceStyleParameters parameters;
			if (!base.Chart.PriceStyleSettings.TryGetValue(PriceStyleEnum.psPointAndFigure, out parameters))
			{
				parameters = null;
			}
			return parameters as StockChartDX.PointAndFigureParameters;
		}

		internal sealed class RenderState
		{
			internal List<double> Values;

			internal List<LineSegment> Points;

			internal ArcsDragState Style;
		}
	}
}
