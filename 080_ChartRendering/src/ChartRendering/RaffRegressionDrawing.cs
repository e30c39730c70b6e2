/*
 * Draws a regression channel over a range of bars and lets the user drag it. DrawRegression
 * reorders and normalizes the points, then DrawChannel fits a least-squares line to the closes
 * between StartValue.X and EndValue.X. It offsets that line up and down by the largest high/low
 * distance and stores the pixel ends of the minus, centre and plus lines in layout.Elements 0, 1
 * and 2. HitTest, HandleMouseMove and RecalculatePoints read those stored ends, so they reflect
 * the last paint. HandleMouseMove records which handle is grabbed and the pointer position,
 * UpdateDrag moves the points by the pointer delta, and HandleMouseDown commits the change and
 * releases the drag.
 */
using System;
using System.Collections.Generic;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
	internal sealed class RaffRegressionDrawing : DrawingObject3
	{
		/// <summary>
		/// Set to Pressed when HandleMouseMove finds a hit and reset by the next HandleMouseDown;
		/// UpdateDrag does nothing unless it is Pressed.
		/// </summary>
		private DragTarget dragTarget;
		/// <summary>
		/// Selects which handle, or the whole shape, UpdateDrag applies the pointer delta to;
		/// HandleMouseDown resets it to None.
		/// </summary>
		private DrawingStage stage;
		/// <summary>
		/// Elements holds three segments, indexed 0 to 2, from the constructor on. Width and Height
		/// are not sizes here: they hold the last pointer x and y, which UpdateDrag uses as the
		/// base for its delta.
		/// </summary>
		private SeriesBuilder.Layout2 layout;

		public RaffRegressionDrawing(D2DColor color, string serieHashCode, ChartBackgroundRenderer renderer)
			: base(color, renderer)
		{
			layout = new SeriesBuilder.Layout2();
			layout.Elements = new List<LineSegment>();
			dragTarget = DragTarget.Released;
			InitializeDefaults();
			DrawingType = ObjectType.otRaffRegression;
			// The three placeholder segments must exist before any paint, because HitTest,
			// HandleMouseMove and RecalculatePoints index Elements[0] and Elements[2] directly.
			for (int i = 0; i != 3; i++)
			{
				layout.Elements.Add(new LineSegment(0d, 0d, 0d, 0d));
			}
			Renderer = renderer;
			ChartControl = renderer.Chart;
			LineColor = color;
			Hidden = false;
			stage = DrawingStage.None;
			dragTarget = DragTarget.Released;
			layout.Width = 0f;
			layout.Height = 0f;
			SerieHashCode = serieHashCode;
		}

		protected override void OnSelectedChanged(bool selected)
		{
			base.OnSelectedChanged(selected);
		}

		/// <summary>
		/// Ends interactive placement by handing scrolling and pointer control back to the chart.
		/// It then clears the recorded pointer and the selection and rederives the points from the
		/// last painted channel.
		/// </summary>
		public override void CompleteDrawing()
		{
			layout.Width = 0f;
			layout.Height = 0f;
			if (ChartControl != null)
			{
				ChartControl.DrawingInteraction = false;
				ChartControl.RefreshCursor();
				ChartControl.ScrollEnabled = true;
			}

			Selected = false;
			RecalculatePoints();
			Hidden = false;
		}

		/// <summary>
		/// Only a selected drawing reports the move through the chart's event; the point argument
		/// is not used.
		/// </summary>
		public override void OnMoved(D2DPoint p)
		{
			if (Selected)
			{
				ChartControl?.RaiseDrawingMoved(DrawingType, SerieHashCode);
			}
		}

		public override void HandleMouseMove(D2DPoint p)
		{
			if (ChartControl == null || Renderer == null)
			{
				return;
			}

			if (Hidden)
			{
				return;
			}

			// A hit on an editable channel selects it and arms dragging; a miss deselects it and
			// releases the drag.
			if (HitTest(p) && Editable)
			{
				ChartControl.UpdateDrawingSelection();
				// Another drawing already holds the selection, so this one yields.
				if (ChartControl.GetSelectedDrawingCount() != 0 && !Selected)
				{
					return;
				}

				ChartControl.DrawingInteraction = true;
				// The drag is already armed, so the original pointer base and stage are kept and
				// an ongoing drag is not reset.
				if (dragTarget == DragTarget.Pressed)
				{
					return;
				}

				// The pointer is recorded as the base from which UpdateDrag measures dx and dy.
				layout.Width = p.x;
				layout.Height = p.y;
				// Handles are tested in the order upper start, upper end, lower start, lower end,
				// and the first near one wins. If none is near, stage keeps its previous value.
				D2DPoint handle = layout.Elements[2].GetStartPoint();
				if (CandlesParameters.IsNearPoint(ref handle, p, 8, 175, 203))
				{
					stage = DrawingStage.UpperStart;
				}
				else
				{
					handle = layout.Elements[2].GetEndPoint();
					if (CandlesParameters.IsNearPoint(ref handle, p, 8, 845, 809))
					{
						stage = DrawingStage.UpperEnd;
					}
					else
					{
						handle = layout.Elements[0].GetStartPoint();
						if (CandlesParameters.IsNearPoint(ref handle, p, 8, 858, 830))
						{
							stage = DrawingStage.LowerStart;
						}
						else
						{
							handle = layout.Elements[0].GetEndPoint();
							if (CandlesParameters.IsNearPoint(ref handle, p, 8, 921, 1021))
							{
								stage = DrawingStage.LowerEnd;
							}
						}
					}
				}

				ChartControl.UpdateDrawingSelection();
				Selected = true;
				dragTarget = DragTarget.Pressed;
				ChartControl.SetRedrawMode(RedrawMode.Overlay, true);
				return;
			}

			// On a miss, the cursor is refreshed only when the selection actually changed.
			bool wasSelected = Selected;
			Selected = false;
			Renderer.MarkDirty();
			if (wasSelected)
			{
				ChartControl.RefreshCursor();
			}

			dragTarget = DragTarget.Released;
			ChartControl.SetRedrawMode(RedrawMode.Overlay, true);
		}

		public override void UpdateDrag(D2DPoint p)
		{
			if (ChartControl == null || Renderer == null)
			{
				return;
			}

			if (!Selected || dragTarget != DragTarget.Pressed)
			{
				return;
			}

			// When the points are reported as swapped, the start and end handles have exchanged
			// roles. The stage is mirrored so the grabbed handle stays under the pointer.
			if (SwapIfReversed(ref StartPoint, ref EndPoint))
			{
				switch (stage)
				{
					case DrawingStage.UpperStart:
						stage = DrawingStage.UpperEnd;
						break;
					case DrawingStage.UpperEnd:
						stage = DrawingStage.UpperStart;
						break;
					case DrawingStage.LowerStart:
						stage = DrawingStage.LowerEnd;
						break;
					case DrawingStage.LowerEnd:
						stage = DrawingStage.LowerStart;
						break;
				}
			}

			// The delta is measured from the last recorded pointer: a last pointer of (100,50) and
			// p of (112,47) give dx 12 and dy -3. With no movement there is nothing to update.
			float dx = p.x - layout.Width;
			float dy = p.y - layout.Height;
			if (dx == 0f && dy == 0f)
			{
				return;
			}

			switch (stage)
			{
				case DrawingStage.Moving:
					{
						// For a whole-shape move, both pixel points shift and their bar positions
						// are read back from pixels.
						VerticalLineDrawing.OffsetPoint(ref StartPoint, dx, dy, 422, 'Ǥ');
						VerticalLineDrawing.OffsetPoint(ref EndPoint, dx, dy, 738, 'ʠ');
						StartValue.X = ChartControl.PeriodFromXPixel(StartPoint.x);
						EndValue.X = ChartControl.PeriodFromXPixel(EndPoint.x);
						// Without a stored start price, both prices come from pixels. Otherwise
						// the end price shifts by the start's price change, so the price gap stays
						// fixed: a start moving from 50 to 52 takes an end of 60 to 62.
						if (DoubleUtil.IsNaN(StartValue.Y))
						{
							StartValue.Y = Renderer.PixelToPrice(StartPoint.y);
							EndValue.Y = Renderer.PixelToPrice(EndPoint.y);
						}
						else
						{
							double previousY = StartValue.Y;
							StartValue.Y = Renderer.PixelToPrice(StartPoint.y);
							EndValue.Y += StartValue.Y - previousY;
						}
						break;
					}

				// Each handle case moves one coordinate of whichever point passes its test.
				// UpperStart moves the x of the left point and the y of the point with the smaller
				// pixel y; End cases pick the right point and Lower cases the larger pixel y. Each
				// changed pixel value is converted back to a period or price at once.
				case DrawingStage.UpperStart:
					{
						if (StartPoint.x < EndPoint.x)
						{
							StartPoint.x += dx;
							StartValue.X = ChartControl.PeriodFromXPixel(StartPoint.x);
						}
						else
						{
							EndPoint.x += dx;
							EndValue.X = ChartControl.PeriodFromXPixel(EndPoint.x);
						}

						if (StartPoint.y < EndPoint.y)
						{
							StartPoint.y += dy;
							StartValue.Y = Renderer.PixelToPrice(StartPoint.y);
						}
						else
						{
							EndPoint.y += dy;
							EndValue.Y = Renderer.PixelToPrice(EndPoint.y);
						}
						break;
					}

				case DrawingStage.UpperEnd:
					{
						if (StartPoint.x > EndPoint.x)
						{
							StartPoint.x += dx;
							StartValue.X = ChartControl.PeriodFromXPixel(StartPoint.x);
						}
						else
						{
							EndPoint.x += dx;
							EndValue.X = ChartControl.PeriodFromXPixel(EndPoint.x);
						}

						if (StartPoint.y < EndPoint.y)
						{
							StartPoint.y += dy;
							StartValue.Y = Renderer.PixelToPrice(StartPoint.y);
						}
						else
						{
							EndPoint.y += dy;
							EndValue.Y = Renderer.PixelToPrice(EndPoint.y);
						}
						break;
					}

				case DrawingStage.LowerStart:
					{
						if (StartPoint.x < EndPoint.x)
						{
							StartPoint.x += dx;
							StartValue.X = ChartControl.PeriodFromXPixel(StartPoint.x);
						}
						else
						{
							EndPoint.x += dx;
							EndValue.X = ChartControl.PeriodFromXPixel(EndPoint.x);
						}

						if (StartPoint.y > EndPoint.y)
						{
							StartPoint.y += dy;
							StartValue.Y = Renderer.PixelToPrice(StartPoint.y);
						}
						else
						{
							EndPoint.y += dy;
							EndValue.Y = Renderer.PixelToPrice(EndPoint.y);
						}
						break;
					}

				case DrawingStage.LowerEnd:
					{
						if (StartPoint.x > EndPoint.x)
						{
							StartPoint.x += dx;
							StartValue.X = ChartControl.PeriodFromXPixel(StartPoint.x);
						}
						else
						{
							EndPoint.x += dx;
							EndValue.X = ChartControl.PeriodFromXPixel(EndPoint.x);
						}

						if (StartPoint.y > EndPoint.y)
						{
							StartPoint.y += dy;
							StartValue.Y = Renderer.PixelToPrice(StartPoint.y);
						}
						else
						{
							EndPoint.y += dy;
							EndValue.Y = Renderer.PixelToPrice(EndPoint.y);
						}
						break;
					}
			}

			// The pointer becomes the new base, so the next call applies only further movement.
			layout.Width = p.x;
			layout.Height = p.y;
			ChartControl.Update();
		}

		public override void HandleMouseDown(D2DPoint p)
		{
			if (ChartControl == null || Renderer == null)
			{
				return;
			}

			if (Hidden)
			{
				return;
			}

			// Stage is cleared first; its previous value tells whether a handle or move was in
			// progress and the changed event must be raised.
			DrawingStage previousStage = stage;
			stage = DrawingStage.None;
			// An interaction in progress keeps the selection even when the click itself misses the
			// shape.
			bool keepSelected = HitTest(p) || ChartControl.DrawingInteraction;
			if (Selected)
			{
				if (previousStage != DrawingStage.None)
				{
					ChartControl.RaiseDrawingChanged(SerieHashCode, DrawingType);
				}

				ChartControl.DrawingInteraction = false;
				stage = DrawingStage.None;
				RecalculatePoints();
				ChartControl.UpdateDrawingSelection();
				Selected = keepSelected;
				ChartControl.ScrollEnabled = true;
				ChartControl.RefreshCursor();
			}

			// The drag is released and the overlay mode set on every click, whether or not the
			// drawing was selected.
			dragTarget = DragTarget.Released;
			ChartControl.SetRedrawMode(RedrawMode.Overlay, false);
		}

		/// <summary>
		/// After the base recalculation, the y coordinates are replaced from the last painted
		/// channel. Start y comes from whichever of segments 0 and 2 begins at the smaller pixel y,
		/// and end y from the other segment's end. For example, Elements[0].Y1 = 100 and
		/// Elements[2].Y1 = 140 give StartPoint.y from 100 and EndPoint.y from Elements[2].Y2.
		/// </summary>
		public override void RecalculatePoints()
		{
			base.RecalculatePoints();
			if (layout.Elements[0].Y1 < layout.Elements[2].Y1)
			{
				StartPoint.y = (int)OnPaintEventArgs.RoundValue(layout.Elements[0].Y1, 775, 814);
				EndPoint.y = (int)OnPaintEventArgs.RoundValue(layout.Elements[2].Y2, 926, 951);
			}
			else
			{
				StartPoint.y = (int)OnPaintEventArgs.RoundValue(layout.Elements[2].Y1, 183, 158);
				EndPoint.y = (int)Math.Round(layout.Elements[0].Y2);
			}
		}

		/// <summary>
		/// Puts the drawing into a lower-end drag from the current mouse position, so following
		/// UpdateDrag calls move that handle. Selection follows Editable.
		/// </summary>
		public override void SyncFromChart()
		{
			Selected = Editable;
			stage = DrawingStage.LowerEnd;
			dragTarget = DragTarget.Pressed;
			layout.Width = (int)OnPaintEventArgs.RoundValue(ChartControl.GetMouseX(), 607, 630);
			layout.Height = (int)OnPaintEventArgs.RoundValue(ChartControl.GetMouseY(), 509, 468);
		}

		protected override void DrawRegression(D2DGraphics g)
		{
			if (g == null)
			{
				return;
			}

			if (ChartControl == null || Renderer == null)
			{
				return;
			}

			if (Hidden)
			{
				return;
			}

			// Mirrors the stage as UpdateDrag does, so a reorder noticed during paint keeps the
			// stage consistent.
			if (SwapIfReversed(ref StartPoint, ref EndPoint))
			{
				switch (stage)
				{
					case DrawingStage.UpperStart:
						stage = DrawingStage.UpperEnd;
						break;
					case DrawingStage.UpperEnd:
						stage = DrawingStage.UpperStart;
						break;
					case DrawingStage.LowerStart:
						stage = DrawingStage.LowerEnd;
						break;
					case DrawingStage.LowerEnd:
						stage = DrawingStage.LowerStart;
						break;
				}
			}

			NormalizePoints();
			float width = GetWidth();
			float height = GetHeight();
			// Bounds spans the normalized points, and InnerBounds is inset 5 pixels on every side:
			// a width of 200 gives 190.
			Bounds = new D2DRect(StartPoint.x, StartPoint.y, width, height);
			InnerBounds = new D2DRect(StartPoint.x + 5f, StartPoint.y + 5f, width - 10f, height - 10f);
			DrawChannel(g, Bounds);
		}

		/// <summary>
		/// A point more than 8 pixels left of the start or right of the end misses outright.
		/// Otherwise it hits if it lies near the start-end line or near any of the three channel
		/// segments as last painted.
		/// </summary>
		public override bool HitTest(D2DPoint p)
		{
			if (p.x < StartPoint.x - 8f)
			{
				return false;
			}

			if (p.x > EndPoint.x + 8f)
			{
				return false;
			}

			if (IsNearLine(ref StartPoint, ref EndPoint, p))
			{
				return true;
			}

			foreach (LineSegment segment in layout.Elements)
			{
				D2DPoint start = new D2DPoint((float)segment.X1, (float)segment.Y1);
				D2DPoint end = new D2DPoint((float)segment.X2, (float)segment.Y2);
				if (IsNearLine(ref start, ref end, p))
				{
					return true;
				}
			}

			return false;
		}

		private void DrawChannel(D2DGraphics g, D2DRect bounds)
		{
			// Bar indices come from the stored periods. They are clamped below at 0 here and above
			// at the last bar once the series is loaded.
			int first = (int)OnPaintEventArgs.RoundValue(StartValue.X, 631, 606);
			int last = (int)OnPaintEventArgs.RoundValue(EndValue.X, 572, 533);
			if (first < 0)
			{
				first = 0;
			}

			if (last < 0)
			{
				last = 0;
			}

			// Without a bar series, or its close, high and low arrays, nothing is drawn and the
			// stored segments keep their previous values.
			BarSerie bars = ChartDataLoader.GetSeries(ChartControl) as BarSerie;
			if (bars == null)
			{
				return;
			}

			double[] times = null;
			double[] opens = null;
			double[] highs = null;
			double[] lows = null;
			double[] closes = null;
			double[] volumes = null;
			FibonacciTimeZonesDrawing.LoadBarArrays<BarSerieInterface>(bars, -1, ref times, ref opens, ref highs, ref lows, ref closes, ref volumes, 785, 842);
			if (closes == null || highs == null || lows == null)
			{
				return;
			}

			if (first > VolumeOverlayParameters.GetBarCount<BarSerieInterface>(bars, 448, 'Ǭ') - 1)
			{
				first = VolumeOverlayParameters.GetBarCount<BarSerieInterface>(bars, 598, 'ɺ') - 1;
			}

			if (last > VolumeOverlayParameters.GetBarCount<BarSerieInterface>(bars, 568, 'Ȕ') - 1)
			{
				last = VolumeOverlayParameters.GetBarCount<BarSerieInterface>(bars, 94, 'r') - 1;
			}

			double sumX = 0d;
			double sumY = 0d;
			double sumXX = 0d;
			double sumXY = 0d;
			// A reversed range collapses onto a single bar.
			if (first > last)
			{
				last = first;
			}

			// Least-squares fit with x running from 1 to length over closes[first] to closes[last
			// - 1]. For first 10, last 14 and closes 10, 11, 12, 13: sumX is 10, sumY 46, sumXX 30
			// and sumXY 120. The slope is (120 - 115) / (30 - 25) = 1.
			int length = last - first;
			int n;
			for (n = 1; n != length + 1; n++)
			{
				int index = first + n - 1;
				sumX += n;
				double close = closes[index];
				sumY += close;
				sumXX += n * n;
				sumXY += close * n;
			}

			n = length;
			double numerator = sumXY - sumX * sumY / n;
			double denominator = sumXX - sumX * sumX / n;
			double slope = numerator / denominator;
			// The intercept is the mean close minus the slope times half the count, truncated, and
			// step spreads n times the slope over length - 1 intervals. In the example the
			// intercept is 11.5 - 2 = 9.5 and step is 4/3, so the line runs 9.5, 10.83, 12.17 and
			// 13.5 across bars 10 to 14.
			double intercept = 1d / n * sumY - (int)(n / 2d) * slope;
			double step = (n * slope + intercept - intercept) / (length - 1);

			double previous = 0d;
			int offset = 0;
			double maxDeviation = double.NegativeInfinity;
			// First pass: maxDeviation starts at negative infinity and, gated by the test on
			// previous (still 0 at the first bar), folds in each bar's high above the line and low
			// below it.
			for (int i = first; i != last + 1; i++)
			{
				offset++;
				double value = intercept + step * (offset - 1);
				if (ChartMath.AbsoluteOffset(previous, '¾', 129) > double.Epsilon)
				{
					double above = highs[i] - value;
					double below = value - lows[i];
					maxDeviation = SeriesBuilder.RoundToTick(SeriesBuilder.RoundToTick(maxDeviation, above, 'ʷ', 641), below, 'ˡ', 727);
				}

				previous = value;
			}

			offset = 0;
			previous = 0d;
			// Second pass: for each bar, draws a step from the previous bar's x to its own for the
			// plus, minus and centre lines. It records each line's pixel y at the first and last
			// bar into Elements 2, 0 and 1.
			for (int i = first; i != last + 1; i++)
			{
				offset++;
				double value = intercept + step * (offset - 1);
				float x1 = (float)ChartControl.XPixelFromPeriod(i - 1, false);
				float x2 = (float)ChartControl.XPixelFromPeriod(i, false);

				double y1 = Renderer.PriceToPixel(previous + maxDeviation);
				double y2 = Renderer.PriceToPixel(value + maxDeviation);
				if (i == first)
				{
					layout.Elements[2].Y1 = y2;
				}

				if (i == last)
				{
					layout.Elements[2].Y2 = y2;
				}

				if (ChartMath.AbsoluteOffset(previous, 'Ɓ', 446) > double.Epsilon)
				{
					LineDrawer.DrawLine<D2DGraphics>(g, x1, (float)y1, x2, (float)y2, LineColor, LineWidth, DoubleUtil.ToDashStyle(LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 1, 49);
				}

				y1 = Renderer.PriceToPixel(previous - maxDeviation);
				y2 = Renderer.PriceToPixel(value - maxDeviation);
				if (i == first)
				{
					layout.Elements[0].Y1 = y2;
				}

				if (i == last)
				{
					layout.Elements[0].Y2 = y2;
				}

				if (ChartMath.AbsoluteOffset(previous, 'ϣ', 988) > double.Epsilon)
				{
					LineDrawer.DrawLine<D2DGraphics>(g, x1, (float)y1, x2, (float)y2, LineColor, LineWidth, DoubleUtil.ToDashStyle(LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 71, 119);
				}

				y1 = Renderer.PriceToPixel(previous);
				y2 = Renderer.PriceToPixel(value);
				if (i == first)
				{
					layout.Elements[1].Y1 = y2;
				}

				if (i == last)
				{
					layout.Elements[1].Y2 = y2;
				}

				if (ChartMath.AbsoluteOffset(previous, 'ɥ', 602) > double.Epsilon)
				{
					LineDrawer.DrawLine<D2DGraphics>(g, x1, (float)y1, x2, (float)y2, LineColor, LineWidth, DoubleUtil.ToDashStyle(LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 810, 794);
				}

				previous = value;
			}

			// Segment x ends are taken from the bounds rather than from bar pixels, so hit testing
			// and handles span the point rectangle.
			layout.Elements[0].X1 = bounds.left;
			layout.Elements[0].X2 = bounds.right;
			layout.Elements[1].X1 = bounds.left;
			layout.Elements[1].X2 = bounds.right;
			layout.Elements[2].X1 = bounds.left;
			layout.Elements[2].X2 = bounds.right;
			if (Hidden)
			{
				return;
			}

			// While the whole shape is moving, vertical guides are drawn at both sides of the
			// bounds.
			if (stage == DrawingStage.Moving)
			{
				LineDrawer.DrawLine<D2DGraphics>(g, bounds.left, (float)(Renderer.MinValue + Renderer.PriceStep), bounds.left, (float)Renderer.BaseLine, LineColor, LineWidth, DoubleUtil.ToDashStyle(LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 19, 35);
				LineDrawer.DrawLine<D2DGraphics>(g, bounds.right, (float)(Renderer.MinValue + Renderer.PriceStep), bounds.right, (float)Renderer.BaseLine, LineColor, LineWidth, DoubleUtil.ToDashStyle(LineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 72, 120);
			}

			if (!Selected)
			{
				return;
			}

			// The handles are the two ends of segments 0 and 2, the same four points that
			// HandleMouseMove tests.
			List<D2DPoint> handles = new List<D2DPoint>();
			for (int i = 0; i < layout.Elements.Count; i++)
			{
				LineSegment segment = layout.Elements[i];
				if (segment != null && (i == 0 || i == 2))
				{
					handles.Add(new D2DPoint((float)segment.X1, (float)segment.Y1));
					handles.Add(new D2DPoint((float)segment.X2, (float)segment.Y2));
				}
			}

			ChartControl.DrawHandles(g, handles, LineColor, LineWidth);
		}
	}
}
