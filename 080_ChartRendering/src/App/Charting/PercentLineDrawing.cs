/*
 * Implements a chart drawing that measures between two points and shows a boxed label with bar
 * count, elapsed time, percent change and value change. Mouse-down picks what to drag (start
 * handle, end handle or the whole line), ApplyDrag moves the chosen points and turns pixels back
 * into bar and price values, and mouse-move ends the drag and re-syncs points from values. OnDraw
 * refreshes the pixel points, sizes the bounds from the start point, then draws the line, label
 * and, while editing, selection markers. Five entries in the shared parameters list hold the label
 * options, in a fixed order.
 */
using System;
using System.Drawing;
using System.Text;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;

namespace App.Charting
{
	internal sealed class PercentLineDrawing : ChartObjectBase
	{
		/// <summary>
		/// Y pixel of the last drag position; it pairs with flags.LastX so each whole-line drag
		/// step moves by the delta since the previous step.
		/// </summary>
		private float lastY;
		private SupportResistanceZonesLengthExtensions.ChartStateFlags flags;
		/// <summary>
		/// Starts as Done, but the constructor sets it to None; ApplyDrag acts only while it is
		/// Editing.
		/// </summary>
		private ChannelState state = ChannelState.Done;

		public PercentLineDrawing(D2DColor lineColor, string objectKey, ChartCache owner) : base(lineColor, owner)
		{
			objectType = ObjectType.otPercentLine;
			panel = owner;
			chart = owner != null ? owner.Chart : null;
			color = lineColor;
			isHidden = false;
			flags.MoveAll = false;
			flags.MoveStart = false;
			flags.MoveEnd = false;
			state = ChannelState.None;
			flags.LastX = 0f;
			lastY = 0f;
			key = objectKey;
			lineWidth = 2;
			font = new Font(StockChartDX.PriceStyles.Settings.Interfaces.FootprintDrawingStyleExtensions.DecodeString(3L, 1, 1347870588), 10f);
			// The getters below read these by position: 0 label alignment, 1 time span, 2 bar
			// count, 3 percent, 4 value change. Adding or reordering entries shifts every option.
			parameters.Add(ContentAlignment.TopCenter);
			parameters.Add(true);
			parameters.Add(true);
			parameters.Add(true);
			parameters.Add(false);
		}

		protected override void OnSelectionChanged(bool a)
		{
			base.OnSelectionChanged(a);
		}

		public override bool HitTest(D2DPoint a)
		{
			// Hits only on the segment between the two pixel points, so the label box itself is
			// not clickable.
			return ChartObjectBase.IsPointOnLine(ref startPoint, ref endPoint, a);
		}

		/// <summary>
		/// Clears the drag origin and releases the chart's drawing mode, then rebuilds values from
		/// the current points.
		/// </summary>
		public override void ResetState()
		{
			flags.LastX = 0f;
			lastY = 0f;
			if (chart != null)
			{
				chart.IsDrawingObject = false;
				chart.ResetDrawingState();
				chart.NeedsRepaint = true;
			}
			isEditing = false;
			UpdateValues();
			isHidden = false;
		}

		/// <summary>
		/// Selecting happens on release and only while an edit is active, so a click that never
		/// started editing selects nothing.
		/// </summary>
		public override void OnMouseUp(D2DPoint a)
		{
			if (!isEditing)
			{
				return;
			}
			StockChartControl owner = chart;
			if (owner != null)
			{
				owner.SelectObject(objectType, key);
			}
		}

		/// <summary>
		/// Starts an edit only when the press is on the line, the object is already selected, and
		/// either no object is selected in the chart or this one is already editing. Any other
		/// press ends an active edit.
		/// </summary>
		public override void OnMouseDown(D2DPoint a)
		{
			if (isHidden)
			{
				return;
			}
			if (HitTest(a) && isSelected)
			{
				chart.RefreshObjects();
				if (chart.GetSelectedObjectCount() == 0 || isEditing)
				{
					chart.IsDrawingObject = true;
					// A press during an edit already in progress keeps the old drag origin, so the
					// next delta is measured from the earlier point.
					if (state != ChannelState.Editing)
					{
						flags.LastX = a.x;
						lastY = a.y;
					}
					flags.MoveAll = false;
					flags.MoveEnd = false;
					flags.MoveStart = false;
					// A press within 5 pixels of the start point drags only that point. The end
					// point is tested next, and anything else on the line moves the whole line.
					if (KagiParameters.IsNearPoint(ref startPoint, a.x, a.y, 5, 772, 861))
					{
						flags.MoveStart = true;
					}
					else if (KagiParameters.IsNearPoint(ref endPoint, a.x, a.y, 5, 864, 825))
					{
						flags.MoveEnd = true;
					}
					else
					{
						flags.MoveAll = true;
					}
					chart.RefreshObjects();
					isEditing = true;
					state = ChannelState.Editing;
					chart.RaiseDrawingEvent(ChartEvent.ObjectEditing, true);
					return;
				}
			}
			// Even on a miss, state stays Editing and the editing event is raised. Because
			// isEditing is now false, ApplyDrag still ignores the drag.
			bool wasEditing = isEditing;
			isEditing = false;
			if (wasEditing)
			{
				chart.ResetDrawingState();
			}
			state = ChannelState.Editing;
			chart.RaiseDrawingEvent(ChartEvent.ObjectEditing, true);
		}

		/// <summary>
		/// Ends a drag. It reports a move if a handle was active, clears the handles and re-syncs
		/// values and pixel points. Editing goes on only if the pointer is over the line or the
		/// chart was still in drawing mode.
		/// </summary>
		public override void OnMouseMove(D2DPoint a)
		{
			if (isHidden)
			{
				return;
			}
			// Read before IsDrawingObject is cleared below; reading it afterwards would always
			// give false off the line.
			bool keepEditing = HitTest(a) ? true : chart.IsDrawingObject;
			if (isEditing)
			{
				if (flags.MoveAll || flags.MoveStart || flags.MoveEnd)
				{
					chart.RaiseObjectMoved(key, objectType);
				}
				chart.CursorManager.SetCursor(MouseCursorEnum.MOUSE_DEFAULT);
				chart.IsDrawingObject = false;
				flags.MoveStart = false;
				flags.MoveEnd = false;
				flags.MoveAll = false;
				UpdateValues();
				// Points are rebuilt from values only when normalizing changed them, so a
				// corrected value shows up at the right pixel.
				if (NormalizeValues(ref startValue, ref endValue))
				{
					UpdatePoints();
				}
				if (!keepEditing)
				{
					isEditing = false;
				}
				chart.RefreshObjects();
				chart.NeedsRepaint = true;
				if (keepEditing)
				{
					isEditing = true;
					chart.ResetDrawingState();
				}
			}
			state = ChannelState.Done;
			chart.RaiseDrawingEvent(ChartEvent.ObjectEditing, false);
		}

		/// <summary>
		/// Moves only the handle chosen in OnMouseDown or CaptureOffsets. Each moved point is
		/// converted back to a bar X value and a price Y value so the drawing stays put when the
		/// chart scrolls or rescales.
		/// </summary>
		public override void ApplyDrag(D2DPoint a)
		{
			if (chart == null || panel == null)
			{
				return;
			}
			if (!isEditing || state != ChannelState.Editing)
			{
				return;
			}
			if (flags.MoveStart)
			{
				// Moves under float.Epsilon are ignored, so repeats of the same mouse position do
				// not trigger redraws.
				if (Math.Abs(startPoint.x - a.x) > float.Epsilon || Math.Abs(startPoint.y - a.y) > float.Epsilon)
				{
					startPoint = a;
					startValue.X = chart.GetXValue(startPoint.x);
					startValue.Y = panel.PixelToValue(startPoint.y);
					NormalizeValues(ref startValue, ref endValue);
					chart.Update();
				}
				return;
			}
			if (flags.MoveEnd)
			{
				if (Math.Abs(endPoint.x - a.x) > float.Epsilon || Math.Abs(endPoint.y - a.y) > float.Epsilon)
				{
					endPoint = a;
					endValue.X = chart.GetXValue(endPoint.x);
					endValue.Y = panel.PixelToValue(endPoint.y);
					NormalizeValues(ref startValue, ref endValue);
					chart.Update();
				}
				return;
			}
			if (!flags.MoveAll)
			{
				return;
			}
			// The delta is taken from the stored last position, which is then moved to the current
			// point. For example, a last position of (100,50) and a mouse at (110,45) shift both
			// ends by (10,-5).
			float dx = a.x - flags.LastX;
			float dy = a.y - lastY;
			if (dx != 0f || dy != 0f)
			{
				startPoint = PointHelper.Offset(startPoint, dx, dy, 726, '˚');
				endPoint = PointHelper.Offset(endPoint, dx, dy, 391, 'Ƌ');
				startValue.X = chart.GetXValue(startPoint.x);
				startValue.Y = panel.PixelToValue(startPoint.y);
				endValue.X = chart.GetXValue(endPoint.x);
				endValue.Y = panel.PixelToValue(endPoint.y);
				flags.LastX = a.x;
				lastY = a.y;
				NormalizeValues(ref startValue, ref endValue);
				chart.Update();
			}
		}

		/// <summary>
		/// Prepares a drag in which only the end point follows the mouse, starting from the current
		/// mouse position rounded to whole pixels. Editing starts only if the object is selected.
		/// </summary>
		public override void CaptureOffsets()
		{
			isEditing = isSelected;
			flags.MoveStart = false;
			flags.MoveEnd = true;
			flags.MoveAll = false;
			state = ChannelState.Editing;
			flags.LastX = (int)Math.Round(chart.GetMouseX());
			lastY = (int)Math.Round(chart.GetMouseY());
		}

		/// <summary>
		/// Draws the diagonal of rect as the measured line and builds a label from the enabled
		/// options. While a handle is being dragged, only the line is drawn and the label is
		/// skipped.
		/// </summary>
		private void DrawMeasureLabel(D2DGraphics g, D2DRect rect)
		{
			if (g == null || panel == null || chart == null)
			{
				return;
			}
			g.DrawLine(rect.left, rect.top, rect.right, rect.bottom, color, lineWidth, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
			StringBuilder text = new StringBuilder();
			if (ShowBarCount())
			{
				// Both edges convert to bar positions and the count includes both ends, so edges
				// at bars 10 and 14 give 5.
				int bars = (int)Math.Round(chart.XValueFromPixel(rect.right) - chart.XValueFromPixel(rect.left) + 1d);
				text.AppendFormat(IntrabarsVolumeParameters.DecodeString(1846968508, 11L, null, 4), bars, bars == 1 ? SeriesStatistics.ReadString(null, 1993656035, 4) : RaffRegressionDrawing.DecodeString(11, 8, 1142944484, 4)).AppendLine();
			}
			if (ShowTimeSpan())
			{
				BarSerie barSerie = CandleCursorHandler.GetBarSerie(chart);
				DateTime[] dates = barSerie == null ? null : RenkoPainter.GetDates(barSerie, -1, 393, 'ƛ');
				double startDate = double.NaN;
				double endDate = double.NaN;
				if (dates != null)
				{
					// Bar positions are offset by FirstBarIndex to index the full date array. An
					// index out of range leaves that date NaN, and the time-span line is then
					// skipped.
					int startIndex = (int)chart.XValueFromPixel(rect.left) + chart.FirstBarIndex;
					int endIndex = (int)chart.XValueFromPixel(rect.right) + chart.FirstBarIndex;
					startDate = startIndex >= 0 && dates.Length > startIndex ? NumberChecks.ToJulian(dates[startIndex]) : double.NaN;
					endDate = endIndex >= 0 && dates.Length > endIndex ? NumberChecks.ToJulian(dates[endIndex]) : double.NaN;
				}
				if (!NumberChecks.IsNaN(startDate) && !NumberChecks.IsNaN(endDate))
				{
					DateTime start = CJulian.ToDateTime(startDate);
					TimeSpan span = CJulian.ToDateTime(endDate) - start;
					string spanText = string.Empty;
					// Spans of one day or longer show whole rounded days, so 1.6 days shows as 2.
					// Shorter spans use the time-of-day format and show nothing when the span is
					// exactly zero.
					if (span.TotalDays >= 1d)
					{
						int days = (int)Math.Round(span.TotalDays);
						spanText = string.Format(StringDecoder.DecodeString(309606488, 1, null, 30), days, days == 1 ? SeriesStatistics.ReadString(null, 1993656035, 4) : RaffRegressionDrawing.DecodeString(11, 11, 1142944480, 0));
					}
					else
					{
						// The hours, minutes and seconds only decide whether anything shows: 5430
						// seconds gives 1, 30 and 30, so the span's own formatted text is
						// appended. A zero or negative span gives no positive part and leaves the
						// text empty.
						int seconds = (int)span.TotalSeconds % 86400;
						int hours = seconds / 3600;
						int minutes = seconds % 3600 / 60;
						int secs = seconds % 3600 % 60;
						if (hours > 0 || minutes > 0 || secs > 0)
						{
							spanText = string.Concat(spanText, span.ToString(RealTimeVolumeRenderer.LookupText('\u0018', 1309737284, null, 5)));
						}
					}
					spanText = spanText.Trim();
					// When a bar-count line is already present, the span goes through a separate
					// format string; otherwise it is appended bare.
					if (text.Length >= 1)
					{
						text.AppendFormat(IntrabarsVolumeParameters.DecodeString(1846968483, 13L, null, 6), spanText);
					}
					else
					{
						text.Append(spanText);
					}
					text.AppendLine();
				}
			}
			double top = panel.PixelToValue(rect.top);
			double bottom = panel.PixelToValue(rect.bottom);
			if (!NumberChecks.IsNaN(top) && !NumberChecks.IsNaN(bottom))
			{
				string percentText = string.Empty;
				if (ShowPercent())
				{
					// Change is measured relative to the value at the top edge: top 100 and bottom
					// 110 give 0.1, shown as 10. A top value near zero would divide by almost
					// nothing, so the bottom value itself is used instead.
					double change = Math.Abs(top) < double.Epsilon ? bottom : (bottom - top) / top;
					string prefix = PriceAggregator.ResolveEncodedString(1481494095, null, 7);
					double percent = change * 100d;
					percentText = AlertLineDirectionExtensions.FormatText(prefix, percent.ToString(StockChartDX.Resources.Images.DecodeString(typeof(StockChartControl.ResourceMarker), 5, 1336555966, 'H'), (IFormatProvider)PanelHost.GetCulture('Ê', 228)), 'ğ', 306);
					text.Append(percentText);
				}
				if (ShowValueChange())
				{
					string valueText = panel.FormatLabel(bottom - top);
					text.Append(valueText);
				}
			}
			if (flags.MoveAll || flags.MoveStart || flags.MoveEnd)
			{
				return;
			}
			string label = text.ToString();
			if (label.EndsWith(OnFlatOpenPositionArgs.DecodeString(932, 'Φ')))
			{
				label = label.Substring(0, label.Length - OnFlatOpenPositionArgs.DecodeString(593, 'ɓ').Length);
			}
			// Each placement sets the box 32 pixels from its anchor (8 below the midpoint for
			// BottomCenter). It also gives a target point on the box edge facing the anchor, where
			// the connector ends.
			ContentAlignment alignment = GetLabelAlignment();
			D2DPoint anchor = D2DPoint.NaN;
			D2DPoint target = D2DPoint.NaN;
			D2DSize size = chart.MeasureString(g, label, font);
			D2DRect box = D2DRect.NaN;
			switch (alignment)
			{
			case ContentAlignment.TopLeft:
				box = new D2DRect(startPoint.x - 32f - size.width, startPoint.y - 32f - size.height, size.width, size.height);
				anchor = startPoint;
				target = new D2DPoint(box.right, box.bottom);
				break;
			case ContentAlignment.TopCenter:
				box = new D2DRect((startPoint.x + endPoint.x) * 0.5f - size.width * 0.5f, (startPoint.y + endPoint.y) * 0.5f - 32f - size.height, size.width, size.height);
				anchor = new D2DPoint((startPoint.x + endPoint.x) * 0.5f, (startPoint.y + endPoint.y) * 0.5f);
				target = new D2DPoint((box.left + box.right) * 0.5f, box.bottom);
				break;
			case ContentAlignment.TopRight:
				box = new D2DRect(endPoint.x + 32f, endPoint.y - 32f - size.height, size.width, size.height);
				anchor = endPoint;
				target = new D2DPoint(box.left, box.bottom);
				break;
			case ContentAlignment.MiddleLeft:
				box = new D2DRect(startPoint.x - 32f - size.width, startPoint.y - size.height * 0.5f, size.width, size.height);
				anchor = startPoint;
				target = new D2DPoint(box.right, (box.top + box.bottom) * 0.5f);
				break;
			// Centered and unknown alignments leave anchor and target as NaN, so no connector is
			// drawn.
			case ContentAlignment.MiddleCenter:
				box = new D2DRect((startPoint.x + endPoint.x) * 0.5f - size.width * 0.5f, (startPoint.y + endPoint.y) * 0.5f - size.height * 0.5f, size.width, size.height);
				break;
			case ContentAlignment.MiddleRight:
				box = new D2DRect(endPoint.x + 32f, endPoint.y - size.height * 0.5f, size.width, size.height);
				anchor = endPoint;
				target = new D2DPoint(box.left, (box.top + box.bottom) * 0.5f);
				break;
			case ContentAlignment.BottomLeft:
				box = new D2DRect(startPoint.x - 32f - size.width, startPoint.y + 32f, size.width, size.height);
				anchor = startPoint;
				target = new D2DPoint(box.right, box.top);
				break;
			case ContentAlignment.BottomCenter:
				box = new D2DRect((startPoint.x + endPoint.x) * 0.5f - size.width * 0.5f, (startPoint.y + endPoint.y) * 0.5f + 8f, size.width, size.height);
				anchor = new D2DPoint((startPoint.x + endPoint.x) * 0.5f, (startPoint.y + endPoint.y) * 0.5f);
				target = new D2DPoint((box.left + box.right) * 0.5f, box.top);
				break;
			case ContentAlignment.BottomRight:
				box = new D2DRect(endPoint.x + 32f, endPoint.y + 32f, size.width, size.height);
				anchor = endPoint;
				target = CandleCursorHandler.CacheEntry.GetRectAnchor(ref box, 96, 'x');
				break;
			default:
				box = new D2DRect((startPoint.x + endPoint.x) * 0.5f - size.width * 0.5f, (startPoint.y + endPoint.y) * 0.5f - size.height * 0.5f, size.width, size.height);
				break;
			}
			bool antialias = g.Antialias;
			// The connector and frame use half the line width but at least 1 pixel; the default
			// width 2 gives 1.
			float weight = Math.Max(lineWidth * 0.5f, 1f);
			if (!HeatmapPriceStyle.IsPointNaN(ref anchor, 528, 'Ȥ') && !HeatmapPriceStyle.IsPointNaN(ref target, 365, 'ř'))
			{
				// A level connector is drawn as a plain line without antialiasing so it stays
				// crisp. Any other connector is drawn as Bezier segments between anchor and
				// target.
				if (Math.Abs(anchor.y - target.y) < float.Epsilon)
				{
					g.Antialias = false;
					g.DrawLine(anchor, target, color, weight, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
					g.Antialias = antialias;
				}
				else
				{
					D2DBezierSegment[] segments = D2DBezierSegment.CreateSegments(anchor, target);
					if (segments != null)
					{
						g.DrawBeziers(segments, color, weight, NumberChecks.ToDashStyle(lineStyle));
					}
				}
			}
			// The frame pads the text box on each side by 2 pixels plus the stroke weight, so the
			// border does not overlap the text.
			D2DRect frame = new D2DRect(box.left - 2f - weight, box.top - 2f - weight, box.Width + 4f + 2f * weight, box.Height + 4f + 2f * weight);
			// The fill colour is halfway between the chart's two background gradient colours, so
			// the box blends with the chart.
			D2DColor background = new D2DColor(0.9f, chart.BackGradientTop * 0.5f + chart.BackGradientBottom * 0.5f);
			g.FillRectangle(frame, background);
			g.Antialias = false;
			g.DrawRectangle(frame, color, weight, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
			g.Antialias = antialias;
			D2DWinFormExtensions.DrawText(g, label, color, font, box, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, font.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, font.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
		}

		/// <summary>
		/// Points are refreshed from values before the hidden check, so a hidden drawing still
		/// tracks scrolling. Nothing is drawn once the start point lies beyond the area left of the
		/// right axis.
		/// </summary>
		protected override void OnDraw(D2DGraphics a)
		{
			UpdatePoints();
			if (isHidden)
			{
				return;
			}
			if (!(startPoint.x <= chart.ChartAreaRight - chart.RightAxisWidth))
			{
				return;
			}
			float width = GetWidth();
			float height = GetHeight();
			bounds = new D2DRect(startPoint.x, startPoint.y, width, height);
			innerBounds = new D2DRect(startPoint.x + 5f, startPoint.y + 5f, width - 10f, height - 10f);
			DrawMeasureLabel(a, bounds);
			if (!isEditing)
			{
				return;
			}
			float dx = startPoint.x - endPoint.x;
			float dy = startPoint.y - endPoint.y;
			float slope = Math.Abs(dx) > float.Epsilon ? dy / dx : 0f;
			float intercept = startPoint.y - slope * startPoint.x;
			D2DPoint[] points = null;
			// Markers are spaced about every 180 pixels along the line y = slope*x + intercept. A
			// run of 540 pixels gives 3 segments and 4 markers. Runs under about 270 pixels, or
			// running leftward, give only the two end points.
			int segments = (int)Math.Round((endPoint.x - startPoint.x) / 180f);
			if (segments < 2)
			{
				points = new D2DPoint[] { startPoint, endPoint };
			}
			else
			{
				float step = (endPoint.x - startPoint.x) / segments;
				points = new D2DPoint[segments + 1];
				for (int i = 0; i <= segments; i++)
				{
					float x = startPoint.x + i * step;
					float y = slope * x + intercept;
					points[i] = new D2DPoint(x, y);
				}
			}
			chart.DrawSelectionMarkers(a, points, color, lineWidth);
		}

		/// <summary>
		/// Each option getter falls back to its default when the entry is missing or has the wrong
		/// type: TopCenter, time span on, bar count on, percent on and value change off.
		/// </summary>
		private ContentAlignment GetLabelAlignment()
		{
			ContentAlignment alignment = ContentAlignment.TopCenter;
			try
			{
				alignment = (ContentAlignment)parameters[0];
			}
			catch
			{
				alignment = ContentAlignment.TopCenter;
			}
			return alignment;
		}

		private bool ShowTimeSpan()
		{
			bool show = true;
			try
			{
				show = (bool)parameters[1];
			}
			catch
			{
				show = true;
			}
			return show;
		}

		private bool ShowBarCount()
		{
			bool show = true;
			try
			{
				show = (bool)parameters[2];
			}
			catch
			{
				show = true;
			}
			return show;
		}

		private bool ShowPercent()
		{
			bool show = true;
			try
			{
				show = (bool)parameters[3];
			}
			catch
			{
				show = true;
			}
			return show;
		}

		private bool ShowValueChange()
		{
			bool show = false;
			try
			{
				show = (bool)parameters[4];
			}
			catch
			{
				show = false;
			}
			return show;
		}
	}
}
