/*
 * Lets the user drag across a chart's label area to scroll the chart, and draws that area's date,
 * time or bar-number labels. Render keeps the chart control and the area's rectangle in shared
 * state. HitTest checks a press against that rectangle and starts a drag. DragTo moves the
 * control's two record bounds ႤႰႰ and ႤႤႣ by the change in ႷႭႥ between the stored point and the
 * new one, and EndDrag clears the drag. Render must run before any hit test: until then the
 * control is null and HitTest returns false. Render picks one labeling scheme by comparing label
 * widths with bar widths, then writes the left edges of the labels it draws into the control's ႤႨႳ
 * list.
 */
using System;
using System.Runtime.CompilerServices;
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace ChartRendering
{
	internal sealed partial class OverlayInteraction : IDisposable
	{
		/// <summary>
		/// Runs HitTest and writes its hit flag straight into the context's IsDirty, so a press
		/// inside the area marks the context dirty and a miss clears it.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool TryHitTest(D2DPoint point)
		{
			return this.HitTest(point, out this.context.IsDirty);
		}

		/// <summary>
		/// Counts a hit only when a control is attached and the point lies inside hitArea, edges
		/// included. With left 0 and right 500, a point at x 500 is a hit. The out flag always
		/// equals the return value.
		/// </summary>
		public bool HitTest(D2DPoint point, out bool info)
		{
			// Cleared first so every early return reports no hit.
			info = false;
			if ((object)this.context.ChartControl == null)
			{
				return false;
			}
			if (!(point.x >= this.hitArea.left && point.x <= this.hitArea.right && point.y >= this.hitArea.top && point.y <= this.hitArea.bottom))
			{
				return false;
			}
			info = true;
			// The press point becomes the reference that DragTo measures each move against.
			this.dragPoint = point;
			this.isDragging = true;
			return true;
		}

		/// <summary>
		/// Stops the drag at any point and returns IsDirty as it was before clearing. The caller
		/// can then tell whether the press that started the drag had marked the context dirty.
		/// </summary>
		public bool EndDrag(D2DPoint point)
		{
			bool wasDirty = this.context.IsDirty;
			this.context.IsDirty = false;
			this.isDragging = false;
			// A NaN reference makes DragTo return early until a new hit stores a fresh point.
			this.dragPoint = D2DPoint.NaN;
			return wasDirty;
		}

		/// <summary>
		/// Does nothing unless a control is attached, a drag is active and the reference point is
		/// set.
		/// </summary>
		public void DragTo(D2DPoint point)
		{
			if ((object)this.context.ChartControl == null)
			{
				return;
			}
			if (!this.isDragging)
			{
				return;
			}
			if (ChartElement.IsNaNPoint(ref this.dragPoint, 749, 753))
			{
				return;
			}
			// The shift is the ႷႭႥ value at the reference point minus the value at the new point.
			// When it is zero the reference is left unchanged, so small moves add up until they
			// produce a shift.
			int num = this.context.ChartControl.ႷႭႥ(this.dragPoint.x) - this.context.ChartControl.ႷႭႥ(point.x);
			if (num == 0)
			{
				return;
			}
			// A negative shift is refused once ႤႰႰ is at or below zero. A positive shift is
			// refused once ႤႤႣ has reached RecordCount - 1.
			if (num < 0)
			{
				if (this.context.ChartControl.ႤႰႰ <= 0)
				{
					return;
				}
			}
			else if (this.context.ChartControl.ႤႤႣ >= this.context.ChartControl.RecordCount - 1)
			{
				return;
			}
			// Both bounds move by the same amount, so the distance between them stays fixed. The
			// reference point moves forward only when a shift has been applied.
			this.context.ChartControl.ႤႰႰ += num;
			this.context.ChartControl.ႤႤႣ += num;
			this.dragPoint = point;
		}

		public void Initialize()
		{
		}

		/// <summary>
		/// Leaves the area blank when the control is null, or when ႤႨႷ is null or empty. If ႤႠႤ
		/// reports the rectangle as handled, the method stops before drawing. Otherwise it draws
		/// the background and a top border, then labels. Label schemes are tried in this order:
		/// RealTimeXLabels, ႤႰႤ, then the width tests.
		/// </summary>
		public void Render(D2DGraphics info, StockChartControl stockChartControl)
		{
			// The control is stored before the null check, so passing null detaches it and later
			// hit tests and drags do nothing.
			this.context.ChartControl = stockChartControl;
			if ((object)stockChartControl == null)
			{
				return;
			}
			if (stockChartControl.ႤႨႷ == null)
			{
				return;
			}
			if (stockChartControl.ႤႨႷ.Count < 1)
			{
				return;
			}
			D2DRect rect = new D2DRect(0f, (float)stockChartControl.ႤႭႭ, (float)stockChartControl.ႤႰႷ, stockChartControl.ႤႭႥ);
			// hitArea is refreshed on every render, so hit tests follow the latest layout.
			this.hitArea = rect;
			try
			{
				// A null ႤႠႤ gives a null result, which GetValueOrDefault treats as false, so
				// drawing goes on.
				bool? handled = stockChartControl.ႤႠႤ?.IsInsideRect(info, rect);
				if (handled.GetValueOrDefault())
				{
					return;
				}
				D2DSize sampleSize = stockChartControl.ႷႰႨ(info, HeatmapParameters.Ⴅ(5, 220965494, typeof(ChartData.EmptyState), null), stockChartControl.Font);
				// charWidth is half the measured width of a sample string, rounded, plus 2. A
				// measured width of 14 gives 2 + 7 = 9. Every label width below is a multiple of
				// charWidth.
				int charWidth = 2 + (int)Math.Round(sampleSize.width * 0.5f);
				VolumeByPriceParameters.BarColoringEnumExtensions.Ⴈ<D2DGraphics>(info, rect, stockChartControl.BackGradientTop, 'µ', 194);
				info.DrawLine(rect.left, rect.top, rect.right, rect.top, stockChartControl.ႤႭႨ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
				int recordCount = stockChartControl.RecordCount;
				// With no visible records, only the background and the border are drawn.
				int visibleCount = stockChartControl.ႷႠႳ();
				if (visibleCount < 1)
				{
					return;
				}
				// Each bar's width is at least 1 pixel. A span of 600 over 1000 records would give
				// less than 1 and is raised to 1.
				double barWidth = (stockChartControl.ႤႰႷ - stockChartControl.ႤႥႨ) / visibleCount;
				if (barWidth < 1.0)
				{
					barWidth = 1.0;
				}
				// Resets ႤႨႳ to visibleCount zeros, so any slot that is not written below stays 0.
				stockChartControl.ႤႨႳ.Clear();
				stockChartControl.ႤႨႳ.AddRange(new int[visibleCount]);
				// The width branches are tried in order, and the first whose label width fits its
				// span of bars is used: six characters within five bars, ten within twenty, three
				// plus 2 pixels within twenty, two within twenty, then four within 253. With
				// charWidth 9 and barWidth 12, 54 fits within 60, so the first date branch is
				// used. If no test passes, no labels are drawn.
				double fiveBarsWidth = barWidth * 5.0;
				double twentyBarsWidth = barWidth * 20.0;
				double yearWidth = barWidth * 253.0;
				double fourCharsWidth = charWidth * 4;
				double twoCharsWidth = charWidth * 2;
				double threeCharsWidth = charWidth * 3;
				double tenCharsWidth = charWidth * 10;
				double sixCharsWidth = charWidth * 6;
				double fiveCharsWidth = charWidth * 5;
				// Counts drawn labels and chooses which ႤႨႳ slot receives the next left edge.
				int labelIndex = 0;
				D2DRect textRect = new D2DRect(0f, 0f, 0f, 0f);
				// Runs in two passes. The first pass tries 30-, 15-, 5- and 1-minute intervals and
				// counts, without drawing, how many labels would fit. It keeps the first interval
				// that gives more than 3 labels, or ends on 1. The second pass draws labels at the
				// chosen interval.
				if (stockChartControl.RealTimeXLabels)
				{
					string lastDate = string.Empty;
					int[] intervals = new int[] { 30, 15, 5, 1 };
					int interval = intervals[0];
					// Fixed drawing width of 12 characters times 0.6. charWidth 9 gives 64.8,
					// which rounds to 65.
					int labelWidth = (int)Math.Round(12 * charWidth * 0.6);
					for (int i = 0; i < intervals.Length; i++)
					{
						interval = intervals[i];
						int labelCount = 0;
						int nextX = 3;
						for (int record = 0; record < visibleCount; record++)
						{
							int x = (int)GetXPixel(record, stockChartControl);
							/// <summary>
							/// A record left of nextX would overlap the previous label, so it is
							/// skipped.
							/// </summary>
							if (x < nextX)
							{
								continue;
							}
							double julianDate = GetJulianDate(record, x, stockChartControl, recordCount);
							ChartRenderHelper date = FromJulianDate(julianDate);
							/// <summary>
							/// Only records whose minute is a multiple of the interval get a label.
							/// With an interval of 1, every record that is not skipped qualifies.
							/// </summary>
							if (date.Minute % interval != 0)
							{
								continue;
							}
							DateTime dateTime = date.ToDateTime();
							string time = stockChartControl.ExtraTimePrecision ? CJulian.FormatTime(julianDate) : dateTime.ToString(SpeedLinesOverlay.DecodeString(2051959316, 5, null));
							string dateText = dateTime.ToString(VolumeByPriceOverlay.LookupString(542236474, 0, 12));
							string dayText = dateTime.ToString(BrushCache.ႳႤ(null, 888769040, 5));
							string label;
							/// <summary>
							/// A label adds day and date text only when the date differs from the
							/// last labeled one. Otherwise the label is just the time.
							/// </summary>
							if (lastDate != dateText)
							{
								lastDate = dateText;
								label = ValueHelpers.FormatText<object, object, object, string>(BrushCache.ႳႤ(null, 888769035, 0), dayText, dateText, time, 269, 320);
							}
							else
							{
								label = time;
							}
							/// <summary>
							/// The counting pass spaces labels by their real text length plus 3. At
							/// x 100 with charWidth 9, a 5-character label moves nextX to 148.
							/// </summary>
							nextX = x + charWidth * label.Length + 3;
							labelCount++;
						}
						if (labelCount > 3)
						{
							break;
						}
					}
					// The drawing pass uses the same rules, but each label is spaced by the fixed
					// labelWidth instead of its text length.
					int nextLabelX = 3;
					for (int record = 0; record < visibleCount; record++)
					{
						int x = (int)GetXPixel(record, stockChartControl);
						if (x < nextLabelX)
						{
							continue;
						}
						double julianDate = GetJulianDate(record, x, stockChartControl, recordCount);
						ChartRenderHelper date = FromJulianDate(julianDate);
						if (date.Minute % interval != 0)
						{
							continue;
						}
						DateTime dateTime = date.ToDateTime();
						string time = stockChartControl.ExtraTimePrecision ? CJulian.FormatTime(julianDate) : dateTime.ToString(SpeedLinesOverlay.DecodeString(2051959314, 3, null));
						string dateText = dateTime.ToString(VolumeByPriceOverlay.LookupString(542236474, 0, 0));
						string dayText = dateTime.ToString(BrushCache.ႳႤ(null, 888769044, 1));
						string label;
						if (lastDate != dateText)
						{
							lastDate = dateText;
							label = ValueHelpers.FormatText<object, object, object, string>(BrushCache.ႳႤ(null, 888769027, 8), dayText, dateText, time, 589, 512);
						}
						else
						{
							label = time;
						}
						textRect.top = rect.top + 3f;
						textRect.bottom = rect.bottom - 3f;
						textRect.left = x + 3;
						textRect.Width = labelWidth + 3;
						/// <summary>
						/// The next label may start only past this label's right edge, rounded up.
						/// </summary>
						nextLabelX = (int)Math.Ceiling(textRect.right);
						D2DWinFormExtensions.DrawText(info, label, stockChartControl.ႤႭႨ, stockChartControl.Font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, stockChartControl.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, stockChartControl.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
						labelIndex++;
						/// <summary>
						/// Stores the label's x, which is its left edge minus the 3-pixel pad, when
						/// ႤႨႳ has a slot for it.
						/// </summary>
						if (stockChartControl.ႤႨႳ.Count > labelIndex)
						{
							stockChartControl.ႤႨႳ[labelIndex] = (int)Math.Round(textRect.left - 3f);
						}
					}
				}
				else if (stockChartControl.ႤႰႤ)
				{
					int nextX = 3;
					int barNumber = 0;
					for (int period = stockChartControl.ႤႰႰ; period != stockChartControl.ႤႤႣ; period++)
					{
						barNumber++;
						// x is taken from the period's offset from ႤႰႰ, matching the indexes the
						// other branches pass.
						int x = (int)GetXPixel(period - stockChartControl.ႤႰႰ, stockChartControl);
						if (x > nextX)
						{
							info.DrawLine(x, rect.top, x, rect.bottom, stockChartControl.ႤႭႨ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
							int periodNumber = period + 1;
							string label = periodNumber.ToString();
							textRect.top = rect.top + 3f;
							textRect.bottom = rect.bottom - 3f;
							textRect.left = x + 3;
							textRect.right = (int)(x + fiveCharsWidth + 3.0);
							D2DWinFormExtensions.DrawText(info, label, stockChartControl.ႤႭႨ, stockChartControl.Font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, stockChartControl.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, stockChartControl.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
							nextX = (int)Math.Ceiling(textRect.right);
							labelIndex++;
						}
						// Runs for every record, rewriting the slot of the latest label. A record
						// seen before the first label finds textRect still all zero and writes -3
						// into slot 0.
						if (stockChartControl.ႤႨႳ.Count > labelIndex)
						{
							stockChartControl.ႤႨႳ[labelIndex] = (int)Math.Round(textRect.left - 3f);
						}
					}
				}
				else if (sixCharsWidth <= fiveBarsWidth)
				{
					int nextX = 3;
					string label = string.Empty;
					for (int record = 0; record < visibleCount; record++)
					{
						int x = (int)GetXPixel(record, stockChartControl);
						if (x > nextX)
						{
							info.DrawLine(x, rect.top, x, rect.bottom, stockChartControl.ႤႭႨ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
							double julianDate = GetJulianDate(record, x, stockChartControl, recordCount);
							ChartRenderHelper date = FromJulianDate(julianDate);
							// An invalid date keeps the previous label text, so that text is drawn
							// again.
							if (date.IsValid())
							{
								label = date.ToDateTime().ToString(SupportResistanceZonesLengthExtensions.Ⴗ(0, null, 1213823516));
							}
							textRect.top = rect.top + 3f;
							textRect.bottom = rect.bottom - 3f;
							textRect.left = x + 3;
							textRect.right = (int)(x + sixCharsWidth + 3.0);
							D2DWinFormExtensions.DrawText(info, label, stockChartControl.ႤႭႨ, stockChartControl.Font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, stockChartControl.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, stockChartControl.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
							nextX = (int)Math.Ceiling(textRect.right);
							labelIndex++;
						}
						if (stockChartControl.ႤႨႳ.Count > labelIndex)
						{
							stockChartControl.ႤႨႳ[labelIndex] = (int)Math.Round(textRect.left - 3f);
						}
					}
				}
				else if (tenCharsWidth <= twentyBarsWidth)
				{
					int nextX = 3;
					// Draws a label only when its text differs from the previous record's label
					// and it lies past nextX. January dates use a different format from the other
					// months.
					string previousLabel = SpeedLinesOverlay.DecodeString(2051959353, 8, null);
					string label = string.Empty;
					for (int record = 0; record < visibleCount; record++)
					{
						int x = (int)GetXPixel(record, stockChartControl);
						double julianDate = GetJulianDate(record, x, stockChartControl, recordCount);
						ChartRenderHelper date = FromJulianDate(julianDate);
						if (date.IsValid())
						{
							DateTime dateTime = date.ToDateTime();
							label = dateTime.Month == 1 ? dateTime.ToString(OnIndicatorPropertiesClickedEventArgs.Ⴍ(null, 5, 1862445795)) : dateTime.ToString(SpeedLinesOverlay.DecodeString(2051959354, 7, null));
						}
						if (x > nextX && previousLabel != label)
						{
							info.DrawLine(x, rect.top, x, rect.bottom, stockChartControl.ႤႭႨ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
							textRect.top = rect.top + 3f;
							textRect.bottom = rect.bottom - 3f;
							textRect.left = x + 3;
							textRect.right = (int)(x + tenCharsWidth + 3.0);
							D2DWinFormExtensions.DrawText(info, label, stockChartControl.ႤႭႨ, stockChartControl.Font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, stockChartControl.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, stockChartControl.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
							nextX = (int)Math.Ceiling(textRect.right);
							labelIndex++;
						}
						/// <summary>
						/// Updated on every record, even when nothing is drawn. A change of text
						/// that falls inside the previous label's space is dropped, not carried to
						/// a later record.
						/// </summary>
						previousLabel = label;
						if (stockChartControl.ႤႨႳ.Count > labelIndex)
						{
							stockChartControl.ႤႨႳ[labelIndex] = (int)Math.Round(textRect.left - 3f);
						}
					}
				}
				else if (threeCharsWidth + 2.0 < twentyBarsWidth)
				{
					int nextX = 3;
					string previousLabel = SpeedLinesOverlay.DecodeString(2051959346, 3, null);
					string label = string.Empty;
					for (int record = 0; record < visibleCount; record++)
					{
						int x = (int)GetXPixel(record, stockChartControl);
						double julianDate = GetJulianDate(record, x, stockChartControl, recordCount);
						ChartRenderHelper date = FromJulianDate(julianDate);
						if (date.IsValid())
						{
							DateTime dateTime = date.ToDateTime();
							label = dateTime.Month == 1 ? dateTime.ToString(OnIndicatorPropertiesClickedEventArgs.Ⴍ(null, 1, 1862445804)) : dateTime.ToString(BrushCache.ႳႤ(null, 888769042, 7));
						}
						if (x > nextX && previousLabel != label)
						{
							info.DrawLine(x, rect.top, x, rect.bottom, stockChartControl.ႤႭႨ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
							textRect.top = rect.top + 3f;
							textRect.bottom = rect.bottom - 3f;
							textRect.left = x + 3;
							textRect.right = (int)(x + threeCharsWidth + 4.0);
							D2DWinFormExtensions.DrawText(info, label, stockChartControl.ႤႭႨ, stockChartControl.Font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, stockChartControl.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, stockChartControl.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
							nextX = (int)Math.Ceiling(textRect.right);
							labelIndex++;
						}
						previousLabel = label;
						if (stockChartControl.ႤႨႳ.Count > labelIndex)
						{
							stockChartControl.ႤႨႳ[labelIndex] = (int)Math.Round(textRect.left - 3f);
						}
					}
				}
				else if (twoCharsWidth <= twentyBarsWidth)
				{
					int nextX = 3;
					string previousLabel = SpeedLinesOverlay.DecodeString(2051959345, 0, null);
					string label = string.Empty;
					for (int record = 0; record < visibleCount; record++)
					{
						int x = (int)GetXPixel(record, stockChartControl);
						double julianDate = GetJulianDate(record, x, stockChartControl, recordCount);
						ChartRenderHelper date = FromJulianDate(julianDate);
						if (date.IsValid())
						{
							DateTime dateTime = date.ToDateTime();
							label = dateTime.Month == 1 ? dateTime.ToString(OnIndicatorPropertiesClickedEventArgs.Ⴍ(null, 3, 1862445806)) : dateTime.ToString(BrushCache.ႳႤ(null, 888769046, 3));
						}
						if (x > nextX && previousLabel != label)
						{
							info.DrawLine(x, rect.top, x, rect.bottom, stockChartControl.ႤႭႨ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
							textRect.top = rect.top + 3f;
							textRect.bottom = rect.bottom - 3f;
							textRect.left = x + 3;
							textRect.right = (int)(x + threeCharsWidth + 3.0);
							D2DWinFormExtensions.DrawText(info, label, stockChartControl.ႤႭႨ, stockChartControl.Font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, stockChartControl.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, stockChartControl.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
							nextX = (int)Math.Ceiling(textRect.right);
							labelIndex++;
						}
						previousLabel = label;
						if (stockChartControl.ႤႨႳ.Count > labelIndex)
						{
							stockChartControl.ႤႨႳ[labelIndex] = (int)Math.Round(textRect.left - 3f);
						}
					}
				}
				else if (fourCharsWidth <= yearWidth)
				{
					int nextX = 3;
					string previousLabel = SpeedLinesOverlay.DecodeString(2051959347, 2, null);
					string label = string.Empty;
					for (int record = 0; record < visibleCount; record++)
					{
						int x = (int)GetXPixel(record, stockChartControl);
						if (x == -1)
						{
							break;
						}
						double julianDate = GetJulianDate(record, x, stockChartControl, recordCount);
						ChartRenderHelper date = FromJulianDate(julianDate);
						if (date.IsValid())
						{
							DateTime dateTime = date.ToDateTime();
							label = dateTime.ToString(OnIndicatorPropertiesClickedEventArgs.Ⴍ(null, 5, 1862445800));
						}
						if (x > nextX && previousLabel != label)
						{
							info.DrawLine(x, rect.top, x, rect.bottom, stockChartControl.ႤႭႨ, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
							textRect.top = rect.top + 3f;
							textRect.bottom = rect.bottom - 3f;
							textRect.left = x + 3;
							textRect.right = (int)(x + threeCharsWidth + 3.0);
							D2DWinFormExtensions.DrawText(info, label, stockChartControl.ႤႭႨ, stockChartControl.Font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, stockChartControl.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, stockChartControl.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
							nextX = (int)Math.Ceiling(textRect.right);
							labelIndex++;
						}
						previousLabel = label;
						if (stockChartControl.ႤႨႳ.Count > labelIndex)
						{
							stockChartControl.ႤႨႳ[labelIndex] = (int)Math.Round(textRect.left - 3f);
						}
					}
				}
				if (stockChartControl.ႤႰႭ)
				{
					// When ႤႰႭ is set, pads ႤႨႳ with zeros until it holds labelIndex + 1 entries.
					// A count of 50 with labelIndex 52 adds three zeros.
					while (stockChartControl.ႤႨႳ.Count < labelIndex + 1)
					{
						stockChartControl.ႤႨႳ.Add(0);
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are passed to ႠႷႼ and not rethrown, so anything drawn before the
				// failure stays on screen.
				stockChartControl.ႠႷႼ(ex);
			}
		}

		/// <summary>
		/// The rectangle is passed by ref, so the struct is not copied. The result is its Height.
		/// </summary>
		internal static float ScaleRect(ref D2DRect rect, int num, char code)
		{
			return rect.Height;
		}

		internal static int GetDecimalPlaces(double price, char i, char max)
		{
			return calneVo.Extensions.GetDecimalDigits(price);
		}

		/// <summary>
		/// Holds a font style and a PointChanged handler as plain fields, with no logic of its own.
		/// </summary>
		internal sealed class ViewSettings
		{
			internal ViewSettings()
			{
			}

			internal System.Drawing.FontStyle FontStyle;

			internal EventHandler<System.Drawing.Point> PointChanged;
		}
	}
}
