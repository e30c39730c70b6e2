/*
 * Draws the time-axis strip below a chart's plot area, labelling it with dates, times or record
 * numbers. It also turns presses, moves and releases on that strip into horizontal scrolling of
 * the visible record range. DrawChart stores the control and the strip rectangle in renderState,
 * and TryBeginDrag later checks a press against both. UpdateDrag then shifts FirstVisibleIndex and
 * LastIndex by the number of records the pointer crossed, and EndDrag resets the drag. DrawChart
 * picks one labelling mode from the control's flags and from widths derived from one measured text
 * width, and it writes label positions into the control's indexList. Until DrawChart has run with
 * a non-null control, TryBeginDrag and UpdateDrag do nothing.
 */
using System;
using System.Runtime.CompilerServices;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using StockChartDX;
using StockChartDX.Resources;

namespace Charting
{
	/// <summary>
	/// Draws the time axis of a chart and lets the chart be dragged with the mouse
	/// </summary>
	internal sealed class ChartCursorHandler : IDisposable
	{
		/// <summary>
		/// With both type parameters constrained to a class, == compares references here, and key
		/// and salt take no part in the result.
		/// </summary>
		internal static bool AreSymbolsEqual<T0, T1>(T0 first, T1 second, int key, int salt) where T0 : global::DataFeed.SymbolSelection where T1 : global::DataFeed.SymbolSelection => first == second;
		/// <summary>
		/// Returns the value with its time of day set to midnight, leaving the referenced value
		/// unchanged; key and salt are not read.
		/// </summary>
		internal static global::System.DateTime GetDatePart(ref global::System.DateTime value, int key, int salt) => value.Date;

		#region  Fields

		/// <summary>
		/// Set by TryBeginDrag and cleared by EndDrag; UpdateDrag moves the chart only while it is
		/// true.
		/// </summary>
		private bool isDragging;
		/// <summary>
		/// Holds the control and strip bounds from the last DrawChart, the press flag returned by
		/// EndDrag, and the flag behind IsDragEnabled.
		/// </summary>
		private RenderState.PendingRender renderState;
		/// <summary>
		/// The drag anchor; NaN means no anchor, and UpdateDrag measures each move from it.
		/// </summary>
		private D2DPoint lastMousePoint = D2DPoint.NaN;

		#endregion

		/// <summary>
		/// Runs once, before the type is first used.
		/// </summary>
		static ChartCursorHandler()
		{
			LineOnCloseRenderer.RegisterResourceResolver();
		}

		#region Draw the control using a specified graphics object

		/// <summary>
		/// Draws the strip from the control's timestamps and visible range, and refreshes indexList
		/// with the left edge of each drawn label.
		/// </summary>
		public void DrawChart(D2DGraphics a, StockChartControl c)
		{
			// Stored before the null check, so a null control also clears the stored one and later
			// presses are ignored.
			renderState.Control = c;
			if (c == null) return;
			if ((c.Timestamps == null) || (c.Timestamps.Count < 1)) return;

			D2DRect r = new D2DRect(0, c.ChartWidth, 0, 0);
			r.right = c.plotWidth;
			r.bottom = c.ChartWidth + c.topMargin;
			// The strip starts at y = ChartWidth and is plotWidth wide and topMargin tall; stored
			// as Bounds, it is the area where a press starts a drag.
			D2DRect d = new D2DRect(0, c.ChartWidth, c.plotWidth, c.topMargin);
			renderState.Bounds = d;
			try
			{
				// If the active indicator claims the strip, nothing is drawn, but Bounds stays
				// updated.
				if (c.ActiveIndicator?.ContainsRect(a, d) ?? false) return;

				D2DSize textSize = c.MeasureText(a, TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(ChartCursorHandler), 5, 1772197926), c.Font);
				// Half the measured sample width plus 2; for example, a width of 20 gives 12, and
				// every spacing below scales from it.
				int charWidth = 2 + (int)Math.Round(textSize.width * 0.5f);

				a.FillRectangle(d, c.BackGradientTop);
				a.DrawLine(d.left, d.top, d.right, d.top, c.ForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

				double xpixels = 0;
				int total = c.RecordCount;

				int cnt = c.GetVisibleCount2();
				if (cnt < 1) return;
				// Pixels per visible bar; for example, 600 pixels over 100 bars gives 6. It is
				// kept at least 1.
				xpixels = (c.plotWidth - c.rightPadding) / cnt;
				if (xpixels < 1) xpixels = 1;

				// One zero per visible bar; the loops below overwrite the slot at labelIndex after
				// it is incremented, so slot 0 keeps its zero.
				c.indexList.Clear();
				c.indexList.AddRange(new int[cnt]); //add 0's

				// Worked example with xpixels 6 and charWidth 12: vertical 30, hours 120, days
				// 1518, years 72, months 120, half 24, third 36, area 48.
				double pixels_for_vertical = xpixels * 5;
				double pixels_for_hours = xpixels * 20;
				double pixels_for_days = xpixels * 253;

				int nAreaLabelInterval = charWidth * 4;

				int nHalfInterval = charWidth * 2;
				int nThirdInterval = charWidth * 3;

				int pixels_for_months = charWidth * 10;
				int pixels_for_years = charWidth * 6;

				int textWidth = charWidth * 5;

				int labelIndex = 0;
				int xpixel = 0;
				string text = string.Empty;
				string lastText = string.Empty;

				D2DRect textRect = new D2DRect(0, 0, 0, 0);

				// The first matching case wins; if no condition holds, only the background and top
				// line are drawn.
				if (c.RealTimeXLabels)
				{
					string text2 = string.Empty;
					string timeText = string.Empty;
					string dateText = string.Empty;
					string lastDate = string.Empty;

					// Tried from the widest minute step to the narrowest; if none yields more than
					// three labels, the loop ends on 1.
					int[] intervals = new int[] { 30, 15, 5, 1 };
					int interval = intervals[0];
					int minX = 0;
					// For example, a charWidth of 12 gives round(86.4) = 86 pixels per label.
					int labelWidth = (int)Math.Round(12 * charWidth * 0.6);

					// find the largest minute interval that still gives more than 3 labels
					for (int k = 0; k < intervals.Length; ++k)
					{
						interval = intervals[k];
						int labels = 0;
						// The dry run moves minX past the label by an estimate, the text length
						// times charWidth plus 3, whereas the drawing pass below uses the fixed
						// labelWidth, so the two passes can space labels differently.
						minX = 3;
						for (int i = 0; i < cnt; ++i)
						{
							int pixel = (int)GetXPixel(i, c);
							if (pixel < minX) continue;

							double julianDate = GetJulianDateAt(i, pixel, c, total);
							DateTimeParts parts = FromJulian(julianDate);
							// Only bars whose minute is a multiple of the chosen step get a label.
							if (parts.Minute % interval != 0) continue;

							DateTime time = parts.ToDateTime();
							if (c.ExtraTimePrecision)
								timeText = CJulian.FormatTime(julianDate);
							else
								timeText = time.ToString(OpenPositionSettingsExtensions.DecodeString(1, 14L, 1323761947));
							text2 = time.ToString(ChartStateRecord.DecodeString(5, 1046789288, 26));
							dateText = time.ToString(OnChangeTooltipArgs.DecodeString(8, null, 234845409, null));
							// The longer format is used only when text2 differs from the previous
							// label's text2; otherwise only the time is shown.
							if (lastDate != text2)
							{
								lastDate = text2;
								text = string.Format(OnChangeTooltipArgs.DecodeString(0, null, 234845411, null), dateText, text2, timeText);
							}
							else
								text = timeText;

							minX = pixel + charWidth * text.Length + 3;
							labels++;
						}
						if (labels > 3) break;
					}

					// Reset so the drawing pass starts from the left edge again.
					minX = 3;
					for (int i = 0; i < cnt; ++i)
					{
						xpixel = (int)GetXPixel(i, c);
						if (xpixel < minX) continue;

						double julianDate = GetJulianDateAt(i, xpixel, c, total);
						DateTimeParts parts = FromJulian(julianDate);
						if (parts.Minute % interval != 0) continue;

						DateTime time = parts.ToDateTime();
						if (c.ExtraTimePrecision)
							timeText = CJulian.FormatTime(julianDate);
						else
							timeText = time.ToString(OpenPositionSettingsExtensions.DecodeString(3, 2L, 1323761945));
						text2 = time.ToString(ChartStateRecord.DecodeString(8, 1046789285, 7));
						dateText = time.ToString(OnChangeTooltipArgs.DecodeString(7, null, 234845422, null));
						if (lastDate != text2)
						{
							lastDate = text2;
							text = string.Format(OnChangeTooltipArgs.DecodeString(3, null, 234845408, null), dateText, text2, timeText);
						}
						else
							text = timeText;

						textRect.top = d.top + 3;
						textRect.bottom = d.bottom - 3;
						textRect.left = xpixel + 3;
						textRect.right = textRect.left + labelWidth + 3;
						// The next label must start to the right of this one, which keeps labels
						// from overlapping.
						minX = (int)Math.Ceiling(textRect.right);
						a.DrawText(text, c.ForeColor, c.Font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, c.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, c.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
						labelIndex++;
						// Records the label's left edge, which is xpixel, in the slot for this
						// label.
						if (c.indexList.Count > labelIndex)
							c.indexList[labelIndex] = (int)Math.Round(textRect.left - 3);
					}
				}
				else if (c.AutoRange)
				{
					// label the bars with their numbers
					int minX = 3;
					int bar = 0;
					// Covers records from FirstVisibleIndex up to, but not including, LastIndex.
					for (int period = c.FirstVisibleIndex; period != c.LastIndex; ++period)
					{
						bar++;
						// bar starts at 1 and counts up from the first visible period; the pixel
						// is looked up by the period's offset from FirstVisibleIndex.
						xpixel = (int)GetXPixel(period - c.FirstVisibleIndex, c);
						if (xpixel > minX)
						{
							a.DrawLine(xpixel, d.top, xpixel, d.bottom, c.ForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
							// Numbers are one-based; for example, period 0 is shown as "1".
							string barText = (period + 1).ToString();
							textRect.top = d.top + 3;
							textRect.bottom = d.bottom - 3;
							textRect.left = xpixel + 3;
							textRect.right = xpixel + textWidth + 3;
							a.DrawText(barText, c.ForeColor, c.Font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, c.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, c.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
							minX = (int)Math.Ceiling(textRect.right);
							labelIndex++;
						}
						// Runs for every bar, but the stored value changes only after a new label
						// moves textRect.
						if (c.indexList.Count > labelIndex)
							c.indexList[labelIndex] = (int)Math.Round(textRect.left - 3);
					}
				}
				else if (pixels_for_years <= pixels_for_vertical)
				{
					// enough room to label every bar
					int minX = 3;
					for (int i = 0; i < cnt; ++i)
					{
						xpixel = (int)GetXPixel(i, c);
						if (xpixel > minX)
						{
							a.DrawLine(xpixel, d.top, xpixel, d.bottom, c.ForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
							double julianDate = GetJulianDateAt(i, xpixel, c, total);
							DateTimeParts parts = FromJulian(julianDate);
							// If the parts are not valid, text keeps the previous label's value.
							if (parts.IsValid())
								text = parts.ToDateTime().ToString(AverageTrueRangeIndicator.DisplayItemState.LookupString(8, null, 371910433));
							textRect.top = d.top + 3;
							textRect.bottom = d.bottom - 3;
							textRect.left = xpixel + 3;
							textRect.right = xpixel + pixels_for_years + 3;
							a.DrawText(text, c.ForeColor, c.Font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, c.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, c.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
							minX = (int)Math.Ceiling(textRect.right);
							labelIndex++;
						}
						if (c.indexList.Count > labelIndex)
							c.indexList[labelIndex] = (int)Math.Round(textRect.left - 3);
					}
				}
				else if (pixels_for_months <= pixels_for_hours)
				{
					int minX = 3;
					lastText = OpenPositionSettingsExtensions.DecodeString(0, 14L, 1323761978);
					for (int i = 0; i < cnt; ++i)
					{
						xpixel = (int)GetXPixel(i, c);
						double julianDate = GetJulianDateAt(i, xpixel, c, total);
						DateTimeParts parts = FromJulian(julianDate);
						if (parts.IsValid())
						{
							DateTime time = parts.ToDateTime();
							// January labels use a different format from the other months.
							if (time.Month == 1)
								text = time.ToString(OnChangeTimeframeArgs.GetCachedString(5, null, null, 2146730991));
							else
								text = time.ToString(OpenPositionSettingsExtensions.DecodeString(6, 2L, 1323761984));
						}
						// A run of bars with the same text gets a single mark, at the first bar of
						// the run that lies past minX.
						if ((xpixel > minX) && (lastText != text))
						{
							a.DrawLine(xpixel, d.top, xpixel, d.bottom, c.ForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
							textRect.top = d.top + 3;
							textRect.bottom = d.bottom - 3;
							textRect.left = xpixel + 3;
							textRect.right = xpixel + pixels_for_months + 3;
							a.DrawText(text, c.ForeColor, c.Font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, c.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, c.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
							minX = (int)Math.Ceiling(textRect.right);
							labelIndex++;
						}
						// Updated on every bar, so a change hidden by minX is not drawn later in
						// the same run.
						lastText = text;
						if (c.indexList.Count > labelIndex)
							c.indexList[labelIndex] = (int)Math.Round(textRect.left - 3);
					}
				}
				else if (nThirdInterval + 2 < pixels_for_hours)
				{
					int minX = 3;
					lastText = OpenPositionSettingsExtensions.DecodeString(8, 7L, 1323761970);
					for (int i = 0; i < cnt; ++i)
					{
						xpixel = (int)GetXPixel(i, c);
						double julianDate = GetJulianDateAt(i, xpixel, c, total);
						DateTimeParts parts = FromJulian(julianDate);
						if (parts.IsValid())
						{
							DateTime time = parts.ToDateTime();
							if (time.Month == 1)
								text = time.ToString(OnChangeTimeframeArgs.GetCachedString(4, null, null, 2146730979));
							else
								text = time.ToString(OnChangeTooltipArgs.DecodeString(3, null, 234845418, null));
						}
						if ((xpixel > minX) && (lastText != text))
						{
							a.DrawLine(xpixel, d.top, xpixel, d.bottom, c.ForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
							textRect.top = d.top + 3;
							textRect.bottom = d.bottom - 3;
							textRect.left = xpixel + 3;
							textRect.right = xpixel + nThirdInterval + 4;
							a.DrawText(text, c.ForeColor, c.Font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, c.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, c.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
							minX = (int)Math.Ceiling(textRect.right);
							labelIndex++;
						}
						lastText = text;
						if (c.indexList.Count > labelIndex)
							c.indexList[labelIndex] = (int)Math.Round(textRect.left - 3);
					}
				}
				else if (nHalfInterval <= pixels_for_hours)
				{
					int minX = 3;
					lastText = OpenPositionSettingsExtensions.DecodeString(7, 8L, 1323761981);
					for (int i = 0; i < cnt; ++i)
					{
						xpixel = (int)GetXPixel(i, c);
						double julianDate = GetJulianDateAt(i, xpixel, c, total);
						DateTimeParts parts = FromJulian(julianDate);
						if (parts.IsValid())
						{
							DateTime time = parts.ToDateTime();
							if (time.Month == 1)
								text = time.ToString(OnChangeTimeframeArgs.GetCachedString(6, null, null, 2146730977));
							else
								text = time.ToString(OnChangeTooltipArgs.DecodeString(6, null, 234845423, null));
						}
						if ((xpixel > minX) && (lastText != text))
						{
							a.DrawLine(xpixel, d.top, xpixel, d.bottom, c.ForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
							textRect.top = d.top + 3;
							textRect.bottom = d.bottom - 3;
							textRect.left = xpixel + 3;
							textRect.right = xpixel + nThirdInterval + 3;
							a.DrawText(text, c.ForeColor, c.Font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, c.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, c.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
							minX = (int)Math.Ceiling(textRect.right);
							labelIndex++;
						}
						lastText = text;
						if (c.indexList.Count > labelIndex)
							c.indexList[labelIndex] = (int)Math.Round(textRect.left - 3);
					}
				}
				else if (nAreaLabelInterval <= pixels_for_days)
				{
					int minX = 3;
					lastText = OpenPositionSettingsExtensions.DecodeString(3, 1L, 1323761977);
					for (int i = 0; i < cnt; ++i)
					{
						xpixel = (int)GetXPixel(i, c);
						// Only this branch skips bars whose pixel comes back as -1.
						if (xpixel == -1) continue;
						double julianDate = GetJulianDateAt(i, xpixel, c, total);
						DateTimeParts parts = FromJulian(julianDate);
						if (parts.IsValid())
							text = parts.ToDateTime().ToString(OnChangeTimeframeArgs.GetCachedString(2, null, null, 2146730981));
						if ((xpixel > minX) && (lastText != text))
						{
							a.DrawLine(xpixel, d.top, xpixel, d.bottom, c.ForeColor, 1f, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
							textRect.top = d.top + 3;
							textRect.bottom = d.bottom - 3;
							textRect.left = xpixel + 3;
							textRect.right = xpixel + nThirdInterval + 3;
							a.DrawText(text, c.ForeColor, c.Font, textRect, DWriteTextAlignment.Leading, DWriteParagraphAlignment.Center, c.Font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, c.Font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
							minX = (int)Math.Ceiling(textRect.right);
							labelIndex++;
						}
						lastText = text;
						if (c.indexList.Count > labelIndex)
							c.indexList[labelIndex] = (int)Math.Round(textRect.left - 3);
					}
				}

				// Pads with zeros only if the list has fewer than labelIndex + 1 entries.
				if (c.ShowAxes)
				{
					while (c.indexList.Count < labelIndex + 1)
						c.indexList.Add(0);
				}
			}
			catch (Exception ex)
			{
				// Failures go to the control's handler instead of propagating to the caller.
				if (c != null)
					c.HandleException(ex);
			}
		}

		#endregion

		/// <summary>
		/// Writes the press result straight into renderState.IsClipped, which EndDrag returns and
		/// clears.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool OnMouseDown(D2DPoint p)
		{
			return TryBeginDrag(p, out renderState.IsClipped);
		}

		///<returns>True if cursor over control, else false</returns>
		public bool TryBeginDrag(D2DPoint p, out bool refresh)
		{
			// Cleared first, so every early return reports no refresh.
			refresh = false;
			if (renderState.Control == null) return false;

			// The press must fall inside the Bounds stored by the last DrawChart.
			if (!Cursors.RectContainsPoint(ref renderState.Bounds, p.x, p.y, 629, 'Ɉ')) return false;

			refresh = true;
			lastMousePoint = p;
			isDragging = true;
			return true;
		}

		/// <summary>
		/// Returns whether the matching press landed on the strip, then ends any drag and drops the
		/// anchor.
		/// </summary>
		public bool EndDrag(D2DPoint p)
		{
			bool ret = renderState.IsClipped;
			renderState.IsClipped = false;   //might have been true from onmousemove
			isDragging = false;
			lastMousePoint = D2DPoint.NaN;
			return ret;
		}

		///<summary>Drag the chart with mouse</summary>
		public void UpdateDrag(D2DPoint p)
		{
			// Needs a stored control, an active drag and a valid anchor.
			if (renderState.Control == null) return;
			if (!isDragging) return;
			if (VerticalLineIndicator.IsNaNPoint(ref lastMousePoint, 572, 518)) return;

			// Moving right gives a negative diff and shows earlier records; for example, anchor on
			// record 50 and pointer on record 53 gives -3, so a window of 10..60 becomes 7..57.
			int diff = renderState.Control.GetRecordIndexAtX(lastMousePoint.x) - renderState.Control.GetRecordIndexAtX(p.x); // # of bars to move chart to left or right
			if (diff == 0) return;
			// Shifting stops at either end of the data, and the shift itself is clamped so a
			// large diff cannot move past the first or last record.
			if (diff < 0)
			{
				if (renderState.Control.FirstVisibleIndex <= 0) return;
			}
			else if (renderState.Control.LastIndex >= renderState.Control.RecordCount - 1) return;
			// For example, with FirstVisibleIndex 2 a diff of -5 is cut to -2.
			if (diff < 0) diff = Math.Max(diff, -renderState.Control.FirstVisibleIndex);
			else diff = Math.Min(diff, renderState.Control.RecordCount - 1 - renderState.Control.LastIndex);

			// Both ends move by the same amount, so the number of visible bars is unchanged.
			renderState.Control.FirstVisibleIndex += diff;
			renderState.Control.LastIndex += diff;
			// The anchor moves only after a shift, so movements smaller than one bar add up until
			// they cross a record.
			lastMousePoint = p;
		}

		public void ClearState()
		{
		}

		///<summary>
		/// Provides the graphics for the time axis value under cursor
		/// </summary>
		public void DrawCrossHairLabel(D2DGraphics a, StockChartControl c, double v, float x)
		{
			// Returns without drawing when the graphics or control is null or x fails the validity
			// check.
			if ((a == null) || (c == null) || (ChartUtilities.IsInvalidValue(x, '˭', 732))) return;
			var dt = CJulian.ToDateTime(v);
			var mm = string.Empty;
			mm = AverageTrueRangeIndicator.FindPanelForControl(c)?.GetDateFormat();
			// A format from the control's panel is used first; otherwise the fallback depends on
			// RealTimeXLabels.
			if (string.IsNullOrEmpty(mm)) //fall back to the default format
			{
				if (c.RealTimeXLabels)
					mm = TradesAndVolumesTotalCandleDisplayItemExtensions.ResolveText(typeof(CJulian), 8, 1772198458);
				else
					mm = RealTimeVolumeParameters.DecodeString('\u0099', 1536572696, 8);
			}
			var gg = dt.ToString(mm);
			D2DSize r = c.MeasureText(a, gg, c.Font);
			// The box is as wide as the text, centred on x, and sits in the time-axis strip at y =
			// ChartWidth.
			var b = new D2DRect(x - r.width*0.5f, c.ChartWidth, r.width, c.topMargin);
			a.FillRectangle(b, c.CrossHairTextBackgroundColor);
			// The outline is drawn only when it is visible and differs from the fill.
			if ((c.CrossHairTextOutlineColor != D2DColor.Transparent) && (c.CrossHairTextOutlineColor != c.CrossHairTextBackgroundColor))
			{
				a.DrawRectangle(b, c.CrossHairTextOutlineColor, c.CrossHairLineWeight, D2DDashStyle.Solid, D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter);
			}
			a.DrawText(gg, c.CrossHairTextColor, c.Font, b, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, c.Font.Bold?DWriteFontWeight.Bold:DWriteFontWeight.Normal,c.Font.Italic?DWriteFontStyle.Italic:DWriteFontStyle.Normal,DWriteFontStretch.Normal,DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
		}

		#region Some utility functions to try and trim some extra time from the execution time

		/// <summary>
		/// Splits a Julian date into calendar fields; the constructor takes month, day and year in
		/// that order.
		/// </summary>
		public static DateTimeParts FromJulian(double julianDate)
		{
			CJulian.CalendarDate timeOut = CJulian.FromJDate(julianDate);
			return new DateTimeParts(timeOut.Month,
				timeOut.Day,
				timeOut.Year,
				timeOut.Hour,
				timeOut.Minute,
				timeOut.Second);
		}

		/// <summary>
		/// Maps visible offset a to a timestamp index, clamped to the list; for example,
		/// FirstVisibleIndex 95 plus a 10 with 100 timestamps reads index 99. A null or empty list
		/// gives the current UTC time, and c and f are not read.
		/// </summary>
		private static double GetJulianDateAt(int a, int c, StockChartControl e, int f = -1)
		{
			int i = a + e.FirstVisibleIndex;
			if (e.Timestamps == null) return CJulian.ToJulianDate(DateTime.UtcNow);
			if (e.Timestamps.Count <= 0) return CJulian.ToJulianDate(DateTime.UtcNow);

			int count = e.Timestamps.Count;
			if (i >= count) i = count - 1;
			if (i < 0) i = 0;
			return DateTimeConversions.ToJulianDate(e.Timestamps[i]);
		}

		/// <summary>
		/// Turns a visible offset into an absolute record index before asking the control for its
		/// pixel.
		/// </summary>
		private static double GetXPixel(int a, StockChartControl c)
		{
			return c.XPixelFromPeriod(a + c.FirstVisibleIndex, true);
		}

		#endregion

		/// <summary>
		/// Reports renderState.IsDirty; the drag methods never read it.
		/// </summary>
		public bool IsDragEnabled()
		{
			return renderState.IsDirty;
		}

		private void SetDragEnabled(bool value)
		{
			renderState.IsDirty = value;
		}

		/// <summary>
		/// Sets the flag to true when it is false; the disposing argument is not read.
		/// </summary>
		protected void DisposeManaged(bool disposing)
		{
			if (!IsDragEnabled())
				SetDragEnabled(true);
		}

		public void Dispose()
		{
			DisposeManaged(true);
			TrendLineTool.DisposeQuietly<object>(this, 'Ʋ', 396);
		}
	}
}
