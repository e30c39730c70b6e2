/*
 * Draws a chart annotation made of a straight line between two points, with a framed label that
 * can show the bar count, the time span, the percent change and the price difference between its
 * ends. Mouse handling runs in three steps. MouseMove selects the line under the cursor and picks
 * a drag mode, DragPoint then moves one end or the whole line, and ResetCursor ends the drag and
 * normalizes the points. The pixel points pointA/pointB and the value points valueA/valueB are
 * kept in step at each of these steps. Paint recomputes the pixel positions before drawing, and
 * the label options come from the parameters list filled in the constructor.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Globalization;
using System.Text;
using unvell.D2DLib;
using unvell.D2DLib.WinForm;
using DataFeed;
using StockChartDX;

namespace ChartRendering
{
	internal sealed class PercentLineDrawing : DrawingObject3
	{
		/// <summary>
		/// True while the whole line is being dragged, as opposed to a single end; only one of this
		/// flag and drawState.DragFirst/DragSecond is set at a time.
		/// </summary>
		bool MoveDrawingObject;
		/// <summary>
		/// Holds the drag flags, the press state and the last mouse position that DragPoint uses to
		/// compute move deltas.
		/// </summary>
		OnChangeBarsCountArgs.DrawState drawState;

		public PercentLineDrawing(D2DColor lineColor, string _text, ChartBackgroundRenderer ownerPanel) : base( lineColor, ownerPanel )
		{
			drawState = new OnChangeBarsCountArgs.DrawState();
			drawState.Target = DragTarget.Released;
			ObjType = ObjectType.otPercentLine;
			panel = ownerPanel;
			myOwner = ownerPanel != null ? ownerPanel.Chart : null;
			this.lineColor = lineColor;
			freeze = false;
			MoveDrawingObject = false;
			drawState.DragFirst = false;
			drawState.DragSecond = false;
			// This overrides the Released value set above, so a new object starts with Target
			// None.
			drawState.Target = DragTarget.None;
			drawState.LastX = 0f;
			drawState.LastY = 0f;
			text = _text;
			linewidth = 2;
			textFont = new Font( AreaSeriesRenderer.DecodeText(null, typeof(DrawingObject3), 1, 1562233500), 10f );

			// The order of entries is fixed because the getters below read them by index: 0 is the
			// label alignment, 1 the time span, 2 the bar count, 3 the percent and 4 the price
			// difference.
			parameters.Add( ContentAlignment.TopCenter );
			parameters.Add( true );
			parameters.Add( true );
			parameters.Add( true );
			parameters.Add( false );
		}

		protected override void OnSelectionChanged( bool selected )
		{
			base.OnSelectionChanged( selected );
		}

		public override bool HitTest(D2DPoint P)
		{
			return IsNearLine(ref pointA, ref pointB, P);
		}

		/// <summary>
		/// Clears the last mouse position and the selection, and releases the owner's edit state.
		/// Value points are then re-derived from the current pixel points.
		/// </summary>
		public override void ResetDrawing()
		{
			drawState.LastX = 0f;
			drawState.LastY = 0f;
			if (myOwner != null)
			{
				myOwner.IsDrawingObjectActive = false;
				myOwner.EndObjectEdit();
				myOwner.NeedsRedraw = true;
			}
			isSelected = false;
			UpdateValuePoints();
			freeze = false;
		}

		public override void MouseUp(D2DPoint P)
		{
			// The click event is raised only for a line that is already selected, so releasing the
			// mouse over an unselected line does nothing.
			if (!isSelected)
				return;

			if (myOwner != null)
				myOwner.RaiseDrawingObjectClicked(ObjType, text);
		}

		public override void MouseMove(D2DPoint P)
		{
			if (freeze)
				return;

			// A hit selects the line only when no other object is selected or this one already is.
			// A miss falls through and deselects it.
			if (HitTest(P) && isSelectable)
			{
				myOwner.BeginObjectEdit();
				if (myOwner.GetSelectedObjectsCount() == 0 || isSelected)
				{
					myOwner.IsDrawingObjectActive = true;
					if (drawState.Target != DragTarget.Pressed)
					{
						myOwner.BeginObjectEdit();
						isSelected = true;
						drawState.Target = DragTarget.Pressed;
					}

					drawState.LastX = P.x;
					drawState.LastY = P.y;

					MoveDrawingObject = false;
					drawState.DragSecond = false;
					drawState.DragFirst = false;

					// Picks the drag mode from where the press landed: near pointA drags the first
					// end, near pointB drags the second, and anywhere else on the line moves the
					// whole line.
					if (ChartFontSerializationSupport.IsNear(ref pointA, P.x, P.y, 5, 744, 'ʃ'))
						drawState.DragFirst = true;
					else if (ChartFontSerializationSupport.IsNear(ref pointB, P.x, P.y, 5, 348, 'ķ'))
						drawState.DragSecond = true;
					else
						MoveDrawingObject = true;

					myOwner.Redraw(RedrawMode.Objects, true);
					return;
				}
			}

			bool wasSelected = isSelected;
			isSelected = false;
			if (wasSelected)
				myOwner.EndObjectEdit();

			// Target is set to Released when nothing is hit, so a later hit selects the line
			// again.
			drawState.Target = DragTarget.Released;
			myOwner.Redraw(RedrawMode.Objects, true);
		}

		public override void ResetCursor(D2DPoint P)
		{
			if (freeze)
				return;

			bool hit = HitTest(P) || myOwner.IsDrawingObjectActive;

			// Runs only when a drag was in progress. UserDrawingComplete is raised for an end drag
			// but not for a move of the whole line.
			if (isSelected && (MoveDrawingObject || drawState.DragFirst || drawState.DragSecond))
			{
				if (!MoveDrawingObject)
					myOwner.RaiseUserDrawingComplete(text, ObjType);

				myOwner.CursorController.ApplyCursor(MouseCursorEnum.MOUSE_DEFAULT);
				myOwner.IsDrawingObjectActive = false;
				drawState.DragFirst = false;
				drawState.DragSecond = false;
				MoveDrawingObject = false;

				UpdateValuePoints();
				// NormalizePoints may reorder or adjust the value points. The pixel points are
				// rebuilt only when it reports a change.
				if (NormalizePoints(ref valueA, ref valueB))
					UpdatePixelPoints();
			}

			if (!hit)
				isSelected = false;

			// The selection is set inside a Begin/EndObjectEdit pair, so the owner sees the final
			// selected state in a single edit.
			myOwner.BeginObjectEdit();
			myOwner.NeedsRedraw = true;
			if (hit)
				isSelected = true;
			myOwner.EndObjectEdit();

			drawState.Target = DragTarget.Released;
			myOwner.Redraw(RedrawMode.Objects, false);
		}

		public override void DragPoint(D2DPoint P)
		{
			// Dragging needs the owner, the panel, a selection and a Pressed target. MouseMove on
			// a hit and UpdatePoints are the only places here that set Pressed.
			if (myOwner == null || panel == null)
				return;
			if (!isSelected)
				return;
			if (drawState.Target != DragTarget.Pressed)
				return;

			if (drawState.DragFirst)
			{
				// The end is updated only when the cursor really moved, which avoids extra value
				// conversions and chart updates.
				if (Math.Abs(pointA.x - P.x) > float.Epsilon || Math.Abs(pointA.y - P.y) > float.Epsilon)
				{
					pointA = P;
					valueA.X = myOwner.PixelToXValue(pointA.x);
					valueA.Y = panel.PixelToPrice(pointA.y);
					NormalizePoints(ref valueA, ref valueB);
					myOwner.Update();
				}
				return;
			}

			if (drawState.DragSecond)
			{
				if (Math.Abs(pointB.x - P.x) > float.Epsilon || Math.Abs(pointB.y - P.y) > float.Epsilon)
				{
					pointB = P;
					valueB.X = myOwner.PixelToXValue(pointB.x);
					valueB.Y = panel.PixelToPrice(pointB.y);
					NormalizePoints(ref valueA, ref valueB);
					myOwner.Update();
				}
				return;
			}

			if (!MoveDrawingObject)
				return;

			// Both ends shift by the cursor's movement since the last event. For example, LastX
			// 100 and P.x 112 give dX 12, so each end moves 12 pixels right and LastX becomes 112.
			float dX = P.x - drawState.LastX;
			float dY = P.y - drawState.LastY;
			if (dX == 0f && dY == 0f)
				return;

			pointA = new D2DPoint(pointA.x + dX, pointA.y + dY);
			pointB = new D2DPoint(pointB.x + dX, pointB.y + dY);

			valueA.X = myOwner.PixelToXValue(pointA.x);
			valueA.Y = panel.PixelToPrice(pointA.y);
			valueB.X = myOwner.PixelToXValue(pointB.x);
			valueB.Y = panel.PixelToPrice(pointB.y);

			drawState.LastX = P.x;
			drawState.LastY = P.y;

			NormalizePoints(ref valueA, ref valueB);
			myOwner.Update();
		}

		/// <summary>
		/// Prepares the object for interactive creation. DragSecond and Pressed are set so that
		/// later DragPoint calls move pointB while pointA stays where it was placed.
		/// </summary>
		public override void UpdatePoints()
		{
			isSelected = isSelectable;
			drawState.DragFirst = false;
			drawState.DragSecond = true;
			MoveDrawingObject = false;
			drawState.Target = DragTarget.Pressed;
			drawState.LastX = (int)Math.Round(myOwner.GetMouseX());
			drawState.LastY = (int)Math.Round(myOwner.GetMouseY());
		}

		private void DrawLineWithLabel(D2DGraphics B, D2DRect rc)
		{
			if (B == null || panel == null || myOwner == null)
				return;

			// The line runs from rc's top-left to its bottom-right, so with the rect built in
			// Paint it starts at pointA.
			B.DrawLine(rc.left, rc.top, rc.right, rc.bottom, lineColor, linewidth, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);

			StringBuilder sb = new StringBuilder();

			if (ShowBarsCount())
			{
				// Counts the bars inclusively. Left and right x values of 10 and 14 give 14 - 10 +
				// 1 = 5 bars. The count equal to 1 picks the other of the two unit strings.
				int bars = (int)Math.Round(myOwner.XValueFromPixel(rc.right) - myOwner.XValueFromPixel(rc.left) + 1d);
				sb.AppendFormat(FootprintRenderer2.LookupString(1060762998, 2, 2L, 'É'), bars, bars == 1 ? TpoProfile.ResolveString(775985764, typeof(TPOOptionsReferenceLine), 3, null) : ChartDataLoader.LevelBucket.Decode(16901257, 2L, null, 1)).AppendLine();
			}

			if (ShowTimeSpan())
			{
				BarSerie series = ChartDataLoader.GetSeries(myOwner);
				DateTime[] dates = series == null ? null : series.DateTime;
				double startValue = double.NaN;
				double endValue = double.NaN;

				if (dates != null)
				{
					// The x values are relative to the visible window, so DataOffset turns them
					// into indices into the full date array. An index outside the array yields NaN, and
					// the time line is then omitted.
					int startIndex = (int)myOwner.XValueFromPixel(rc.left) + myOwner.DataOffset;
					int endIndex = (int)myOwner.XValueFromPixel(rc.right) + myOwner.DataOffset;

					startValue = startIndex >= 0 && dates.Length > startIndex ? DoubleUtil.ToJulian(dates[startIndex]) : double.NaN;
					endValue = endIndex >= 0 && dates.Length > endIndex ? DoubleUtil.ToJulian(dates[endIndex]) : double.NaN;
				}

				if (!DoubleUtil.IsNaN(startValue) && !DoubleUtil.IsNaN(endValue))
				{
					DateTime start = CJulian.ToDateTime(startValue);
					TimeSpan l = CJulian.ToDateTime(endValue) - start;
					string str = string.Empty;

					if (l.TotalDays >= 1d)
					{
						int days = (int)Math.Floor(l.TotalDays);
						str = string.Format(VolumeOverlayParameters.DecodeString(2, 1113829887, null), days, days == 1 ? TpoProfile.ResolveString(775985775, typeof(TpoProfileBuilder), 8, null) : ChartDataLoader.LevelBucket.Decode(16901258, 7L, null, 2));
					}

					// Keeps only the part of the span below one day, which is split into hours,
					// minutes and seconds. A span of 1 day 2h30m has TotalDays 1.10, so days is 1,
					// and 95400 % 86400 = 9000 gives hour 2, min 30, sec 0.
					int targ = (int)l.TotalSeconds % 86400;

					int hour, min, sec;

					hour = targ / 3600;
					min = (targ % 3600) / 60;
					sec = (targ % 3600) % 60;

					// The time-of-day text is appended only when some part below a day is nonzero,
					// so a whole number of days shows only the day count.
					if (hour > 0 || min > 0 || sec > 0)
						str = str + l.ToString(ResourceStrings.DecodeString(null, 0, 1794149984));

					str = str.Trim();

					// A separator format is used only when earlier lines such as the bar count
					// already exist.
					if (sb.Length >= 1)
						sb.AppendFormat(FootprintRenderer2.LookupString(1060762944, 3, 0L, '¿'), str);
					else
						sb.Append(str);
					sb.AppendLine();
				}
			}

			double priceA = panel.PixelToPrice(rc.top);
			double priceB = panel.PixelToPrice(rc.bottom);

			if (!DoubleUtil.IsNaN(priceA) && !DoubleUtil.IsNaN(priceB))
			{
				if (ShowPercent())
				{
					// Computes the relative change from the price at the top of rc to the price at
					// its bottom. Prices 100 and 110 give (110 - 100) / 100 = 0.1, shown as 10. A
					// starting price of zero would divide by zero, so priceB itself is used
					// instead.
					double res = Math.Abs(priceA) < double.Epsilon ? priceB : (priceB - priceA) / priceA;
					string percentFormat = OnOrderPriceChangedEventArgs.DecodeString(26, null, 6, 2037042774);
					double procent = res * 100d;
					sb.AppendLine(string.Format(percentFormat, procent.ToString(CandlesPainter.DecodeString(4, null, 1539749246, 8), CultureInfo.InvariantCulture)));
				}

				if (ShowPriceDifference())
					sb.AppendLine(panel.FormatValue(priceB - priceA) as string);
			}

			// While any drag is in progress, only the line is drawn and the label, connector and
			// frame are skipped.
			if (MoveDrawingObject || drawState.DragFirst || drawState.DragSecond)
				return;

			string label = sb.ToString();
			// Strips a trailing BuildLine suffix so the frame has no empty last row. The length
			// removed comes from a second BuildLine result.
			if (label.EndsWith(ChartExtensions.BuildLine('Ȁ', 524)))
				label = label.Substring(0, label.Length - ChartExtensions.BuildLine('Ν', 913).Length);

			ContentAlignment alignment = GetLabelAlignment();
			D2DPoint anchor = D2DPoint.NaN;
			D2DPoint target = D2DPoint.NaN;
			D2DSize TextSize = myOwner.MeasureText(B, label, textFont);
			D2DRect MyTextPos = D2DRect.NaN;

			// Each case places the label 32 pixels beside the anchor point (8 pixels below for
			// BottomCenter). The target is the label edge nearest the anchor. MiddleCenter and
			// unknown values leave anchor and target NaN, so no connector is drawn for them.
			switch (alignment)
			{
				case ContentAlignment.TopLeft:
					MyTextPos = new D2DRect(pointA.x - 32f - TextSize.width, pointA.y - 32f - TextSize.height, TextSize.width, TextSize.height);
					anchor = pointA;
					target = new D2DPoint(MyTextPos.right, MyTextPos.bottom);
					break;
				case ContentAlignment.TopCenter:
					MyTextPos = new D2DRect((pointA.x + pointB.x) * 0.5f - TextSize.width * 0.5f, (pointA.y + pointB.y) * 0.5f - 32f - TextSize.height, TextSize.width, TextSize.height);
					anchor = new D2DPoint((pointA.x + pointB.x) * 0.5f, (pointA.y + pointB.y) * 0.5f);
					target = new D2DPoint((MyTextPos.left + MyTextPos.right) * 0.5f, MyTextPos.bottom);
					break;
				case ContentAlignment.TopRight:
					MyTextPos = new D2DRect(pointB.x + 32f, pointB.y - 32f - TextSize.height, TextSize.width, TextSize.height);
					anchor = pointB;
					target = new D2DPoint(MyTextPos.left, MyTextPos.bottom);
					break;
				case ContentAlignment.MiddleLeft:
					MyTextPos = new D2DRect(pointA.x - 32f - TextSize.width, pointA.y - TextSize.height * 0.5f, TextSize.width, TextSize.height);
					anchor = pointA;
					target = new D2DPoint(MyTextPos.right, (MyTextPos.top + MyTextPos.bottom) * 0.5f);
					break;
				case ContentAlignment.MiddleRight:
					MyTextPos = new D2DRect(pointB.x + 32f, pointB.y - TextSize.height * 0.5f, TextSize.width, TextSize.height);
					anchor = pointB;
					target = new D2DPoint(MyTextPos.left, (MyTextPos.top + MyTextPos.bottom) * 0.5f);
					break;
				case ContentAlignment.BottomLeft:
					MyTextPos = new D2DRect(pointA.x - 32f - TextSize.width, pointA.y + 32f, TextSize.width, TextSize.height);
					anchor = pointA;
					target = new D2DPoint(MyTextPos.right, MyTextPos.top);
					break;
				case ContentAlignment.BottomCenter:
					MyTextPos = new D2DRect((pointA.x + pointB.x) * 0.5f - TextSize.width * 0.5f, (pointA.y + pointB.y) * 0.5f + 8f, TextSize.width, TextSize.height);
					anchor = new D2DPoint((pointA.x + pointB.x) * 0.5f, (pointA.y + pointB.y) * 0.5f);
					target = new D2DPoint((MyTextPos.left + MyTextPos.right) * 0.5f, MyTextPos.top);
					break;
				case ContentAlignment.BottomRight:
					MyTextPos = new D2DRect(pointB.x + 32f, pointB.y + 32f, TextSize.width, TextSize.height);
					anchor = pointB;
					target = new D2DPoint(MyTextPos.left, MyTextPos.top);
					break;
				case ContentAlignment.MiddleCenter:
				default:
					MyTextPos = new D2DRect((pointA.x + pointB.x) * 0.5f - TextSize.width * 0.5f, (pointA.y + pointB.y) * 0.5f - TextSize.height * 0.5f, TextSize.width, TextSize.height);
					break;
			}

			bool antialias = B.Antialias;
			float width = Math.Max(linewidth * 0.5f, 1f);

			if (!float.IsNaN(anchor.x) && !float.IsNaN(anchor.y) && !float.IsNaN(target.x) && !float.IsNaN(target.y))
			{
				// A horizontal connector is drawn as a plain line with antialiasing off to keep it
				// crisp. Any other connector is drawn as Bezier segments, and the caller's
				// antialias setting is restored afterwards.
				if (Math.Abs(anchor.y - target.y) < float.Epsilon)
				{
					B.Antialias = false;
					B.DrawLine(anchor, target, lineColor, width, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
					B.Antialias = antialias;
				}
				else
				{
					D2DBezierSegment[] segments = D2DBezierSegment.CreateSegments(anchor, target) as D2DBezierSegment[];
					if (segments != null)
						B.DrawBeziers(segments, lineColor, width, DoubleUtil.ToDashStyle(lineStyle));
				}
			}

			// The frame grows the text rect by 2 pixels plus the stroke width on each side, so the
			// border does not overlap the text.
			D2DRect frame = new D2DRect(MyTextPos.left - 2f - width, MyTextPos.top - 2f - width, MyTextPos.Width + 4f + 2f * width, MyTextPos.Height + 4f + 2f * width);
			// The background is 90% opaque and blends the owner's two gradient colors evenly.
			D2DColor background = new D2DColor(0.9f, myOwner.BackGradientTop * 0.5f + myOwner.BackGradientBottom * 0.5f);

			B.FillRectangle(frame, background);
			B.Antialias = false;
			B.DrawRectangle(frame, lineColor, width, DoubleUtil.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
			B.Antialias = antialias;

			B.DrawText(label, lineColor, textFont, MyTextPos, DWriteTextAlignment.Center, DWriteParagraphAlignment.Center, textFont.Bold ? DWriteFontWeight.Bold : DWriteFontWeight.Normal, textFont.Italic ? DWriteFontStyle.Italic : DWriteFontStyle.Normal, DWriteFontStretch.Normal, DWriteWordWrapping.NoWrap, DWriteTextOptions.Clip);
		}

		protected override void Paint(D2DGraphics B)
		{
			// Pixel points are recomputed from the value points before the freeze check, so they
			// stay current even when nothing is drawn.
			UpdatePixelPoints();

			if (freeze)
				return;

			// The negated <= also returns when pointA.x is NaN, because any comparison with NaN is
			// false.
			if (!(pointA.x <= myOwner.ChartAreaRight - myOwner.RightMargin))
				return;

			float nn = NN();
			float hh = HH();

			m_Rect = new D2DRect(pointA.x, pointA.y, nn, hh);
			m_Rect2 = new D2DRect(pointA.x + 5f, pointA.y + 5f, nn - 10f, hh - 10f);

			DrawLineWithLabel(B, m_Rect);

			if (!isSelected)
				return;

			float dX = pointA.x - pointB.x;
			float dY = pointA.y - pointB.y;

			// Builds the line equation y = k*x + b through both ends. k falls back to 0 when the
			// ends share an x.
			float k = Math.Abs(dX) > float.Epsilon ? dY / dX : 0f;
			float b = pointA.y - k * pointA.x;

			D2DPoint[] p = null;
			// Places about one selection handle every 180 pixels. With pointA.x 100 and pointB.x
			// 560, 460 / 180 rounds to 3, giving 4 handles about 153 pixels apart. Fewer than 2
			// intervals, which includes pointB lying left of pointA, draws handles only at the two
			// ends.
			int maxp = (int)Math.Round((pointB.x - pointA.x) / 180f);

			if (maxp >= 2)
			{
				float step = (pointB.x - pointA.x) / maxp;

				p = new D2DPoint[maxp + 1];

				for (int i = 0; i <= maxp; i++)
				{
					float xi = pointA.x + i * step;
					float yi = k * xi + b;
					p[i] = new D2DPoint(xi, yi);
				}
			}
			else
			{
				p = new D2DPoint[] { pointA, pointB };
			}

			myOwner.DrawSelectionPoints(B, p, lineColor, linewidth);
		}

		/// <summary>
		/// Each getter below reads its option from parameters by index. When the entry is missing
		/// or of the wrong type, the catch returns the same default the constructor stores:
		/// TopCenter for the alignment, true for the time span, bar count and percent, and false
		/// for the price difference.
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

		private bool ShowBarsCount()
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

		private bool ShowPriceDifference()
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
