/*
 * Draws a channel of three lines over a span of bars and lets the user select, move and reshape it
 * with the mouse. The middle line is a least-squares fit to closing prices, and the other two
 * lines are offset above and below it by a band width derived from the mean squared distance of
 * the closes from that fit. On each draw, StartValue and EndValue (bar, price) are turned into
 * pixels, and ReDrawLines stores each line's pixel end points in mParameters. HitTest, handle
 * picking and ConvertPixelsToValues all read those stored end points, so they only see real lines
 * after a draw. OnMouseMove picks a handle and marks the object Active, OnMouseDown applies
 * incremental drags, and OnMouseUp ends the drag, with HasChanged serving as the selected flag
 * throughout.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using unvell.D2DLib;
using StockChartDX;
#endregion

namespace Charting
{
	internal sealed class ColoredAreaSeries : DrawingObjectBase
	{
		private SelectionState mSelectionState;
		/// <summary>
		/// Which handle is being dragged, or Move for the whole channel; None when no drag is in
		/// progress.
		/// </summary>
		private ArcsDragState mActivePart;
		/// <summary>
		/// Pointer position at the last handled event, so each OnMouseDown applies only the
		/// movement since then, not the total since the press.
		/// </summary>
		private float mStartMouseX;
		private float mStartMouseY;
		/// <summary>
		/// Three segments: index 0 is the line at fit minus band, 1 is the fitted line, 2 is fit
		/// plus band. Their Y ends are set by ReDrawLines and their X ends are set to the clip
		/// rectangle's edges.
		/// </summary>
		private ColoredAreaDataExtensions.ItemHolder mParameters;

		#region Construction

		public ColoredAreaSeries(D2DColor color, string id, ChartObjectStore panel)
			:
			base(color, panel)
		{
			mParameters = new ColoredAreaDataExtensions.ItemHolder();
			mParameters.Items = new List<LineSegment>();
			mSelectionState = SelectionState.Inactive;
			// ResetDefaults runs before the segments are added, so it sees an empty segment list.
			ResetDefaults();
			ObjectKind = ObjectType.otErrorChannel;
			// Three zero segments are created up front so that indexes 0 to 2 are valid in
			// HitTest, OnMouseMove and ConvertPixelsToValues before the first draw fills them.
			for (int x=0; x<3; x++)
				mParameters.Items.Add(new LineSegment(0d, 0d, 0d, 0d));

			Scale = panel;
			Chart = (panel != null) ? panel.Chart : null;
			Color = color;
			IsHidden = false;
			mActivePart = ArcsDragState.None;
			mSelectionState = SelectionState.Inactive;
			mStartMouseX = 0;
			mStartMouseY = 0;
			Key = id;
			// The base Items list is reset to hold a single NaN entry.
			Items.Clear();
			Items.Add(Double.NaN);
		}
		
		#endregion

		protected override void ClearState(bool enabled)
		{
			base.ClearState(enabled);
		}

		#region IStockDrawObject
		public override void OnLoad()
		{
			mStartMouseX = 0;
			mStartMouseY = 0;
			if (Chart != null)
			{
				Chart.isDragging = false;
				Chart.InvalidateIfSet();
				Chart.needsRedraw = true;
				HasChanged = false;
				// The stored pixel position is converted back to bar and price values, and X is
				// snapped to a bar column, so a loaded object starts aligned to bars.
				ConvertPixelsToValues();
				IsHidden = false;
			}
		}

		public override void OnStart(D2DPoint pt)
		{
			// The selection event is raised only if the object is already selected (HasChanged
			// set).
			if (!HasChanged)
				return;

			if (Chart == null)
				return;

			Chart.RaiseItemSelected(ObjectKind, Key);
		}

		public override void OnMouseMove(D2DPoint pt)
		{
			if (Chart == null)
				return;

			if (IsHidden)
				return;

			if (HitTest(pt) && Selectable)
			{
				Chart.ResetDirtyFlags();
				// A hovered object takes over only when the chart has no indicator entries or when
				// this object is already selected.
				if (Chart.CountIndicatorEntries() == 0 || HasChanged)
				{
					Chart.isDragging = true;
					Chart.InvalidateIfSet();
					// While a drag is already Active, the handle chosen at its start is kept, and
					// the chart refresh is simply requested again.
					if (mSelectionState == SelectionState.Active)
					{
						Chart.ApplyToggle(RefreshKind.DrawingObject, true);
						return;
					}

					// The press position becomes the reference point for the first drag delta in
					// OnMouseDown.
					mStartMouseX = pt.x;
					mStartMouseY = pt.y;

					var point = mParameters.Items[2].StartPoint();
					// Handles are tested in a fixed order: upper start, upper end, lower start,
					// lower end. The first match within 8 px wins, and if none match mActivePart
					// is set to Move.
					if (PriceStyleParameters.IsPointClicked(ref point, pt, 8, 955, 'Ρ'))
						mActivePart = ArcsDragState.UpperStart;
					else
					{
						point = mParameters.Items[2].EndPoint();
						if (PriceStyleParameters.IsPointClicked(ref point, pt, 8, 986, 'π'))
							mActivePart = ArcsDragState.UpperEnd;
						else
						{
							point = mParameters.Items[0].StartPoint();
							if (PriceStyleParameters.IsPointClicked(ref point, pt, 8, 54, ','))
								mActivePart = ArcsDragState.LowerStart;
							else
							{
								point = mParameters.Items[0].EndPoint();
								if (PriceStyleParameters.IsPointClicked(ref point, pt, 8, 751, '˵'))
									mActivePart = ArcsDragState.LowerEnd;
								else
									mActivePart = ArcsDragState.Move;
							}
						}
					}

					Chart.ResetDirtyFlags();
					HasChanged = true;
					mSelectionState = SelectionState.Active;
					Chart.ApplyToggle(RefreshKind.DrawingObject, true);
					return;
				}
			}

			// If the pointer is not over a selectable object, the object is deselected. The chart
			// is redrawn when it had been selected, so its handle markers disappear.
			var wasSelected = HasChanged;
			HasChanged = false;
			Scale.Invalidate();
			if (wasSelected)
				Chart.InvalidateIfSet();

			mSelectionState = SelectionState.Inactive;
			Chart.ApplyToggle(RefreshKind.DrawingObject, false);
		}

		public override void OnMouseDown(D2DPoint pt)
		{
			if (Chart == null)
				return;

			if (Scale == null)
				return;

			// Drags are applied only after OnMouseMove has selected the object and set it Active.
			if (!HasChanged)
				return;

			if (mSelectionState != SelectionState.Active)
				return;

			// When NormalizePoints reports a change, the dragged handle is flipped between start
			// and end. This keeps the same visual corner under the pointer after Start and End
			// swap. Move and None are left unchanged.
			if (NormalizePoints(ref StartPoint, ref EndPoint))
			{
				switch (mActivePart)
				{
					case ArcsDragState.UpperStart:
						mActivePart = ArcsDragState.UpperEnd;
						break;
					case ArcsDragState.UpperEnd:
						mActivePart = ArcsDragState.UpperStart;
						break;
					case ArcsDragState.LowerStart:
						mActivePart = ArcsDragState.LowerEnd;
						break;
					case ArcsDragState.LowerEnd:
						mActivePart = ArcsDragState.LowerStart;
						break;
				}
			}

			float dX, dY;
			dX = pt.x - mStartMouseX;
			dY = pt.y - mStartMouseY;
			// When neither delta exceeds float.Epsilon, the event is ignored and the reference
			// point is not updated.
			if (!(ChartStateRecord.ComputeMagnitude(dX, 'ϔ', 'Ξ') > float.Epsilon) && !(ChartStateRecord.ComputeMagnitude(dY, '\u0093', 'Ù') > float.Epsilon))
				return;

			switch (mActivePart)
			{
				case ArcsDragState.Move:
					{
						// Both corners shift by the same delta, and their bar and price values are
						// recomputed from the new pixels.
						StartPoint = AverageTrueRangeIndicator.OffsetPoint(StartPoint, dX, dY, 766, 709);
						EndPoint = AverageTrueRangeIndicator.OffsetPoint(EndPoint, dX, dY, 172, 151);
						StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
						StartValue.Y = Scale.YToPrice(StartPoint.y);
						EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
						EndValue.Y = Scale.YToPrice(EndPoint.y);
						ConvertValuesToPixels();
					}
					break;
				// For each handle, the corner to move is chosen by comparing pixel positions, not
				// by which field it is. UpperStart takes the smaller-x corner for X and the
				// smaller-y corner for Y, and UpperEnd takes the larger x. The Lower handles use
				// the larger y. X jumps to the pointer, while Y moves by the delta. With equal x
				// values, EndPoint receives the X change.
				case ArcsDragState.UpperStart:
					{
						if (StartPoint.x < EndPoint.x)
						{
							StartPoint.x = pt.x;
							StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
						}
						else
						{
							EndPoint.x = pt.x;
							EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
						}

						if (StartPoint.y < EndPoint.y)
						{
							StartPoint.y = StartPoint.y + dY;
							StartValue.Y = Scale.YToPrice(StartPoint.y);
						}
						else
						{
							EndPoint.y = EndPoint.y + dY;
							EndValue.Y = Scale.YToPrice(EndPoint.y);
						}
					}
					break;
				case ArcsDragState.UpperEnd:
					{
						if (StartPoint.x > EndPoint.x)
						{
							StartPoint.x = pt.x;
							StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
						}
						else
						{
							EndPoint.x = pt.x;
							EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
						}

						if (StartPoint.y < EndPoint.y)
						{
							StartPoint.y = StartPoint.y + dY;
							StartValue.Y = Scale.YToPrice(StartPoint.y);
						}
						else
						{
							EndPoint.y = EndPoint.y + dY;
							EndValue.Y = Scale.YToPrice(EndPoint.y);
						}
					}
					break;
				case ArcsDragState.LowerStart:
					{
						if (StartPoint.x < EndPoint.x)
						{
							StartPoint.x = pt.x;
							StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
						}
						else
						{
							EndPoint.x = pt.x;
							EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
						}

						if (StartPoint.y > EndPoint.y)
						{
							StartPoint.y = StartPoint.y + dY;
							StartValue.Y = Scale.YToPrice(StartPoint.y);
						}
						else
						{
							EndPoint.y = EndPoint.y + dY;
							EndValue.Y = Scale.YToPrice(EndPoint.y);
						}
					}
					break;
				case ArcsDragState.LowerEnd:
					{
						if (StartPoint.x > EndPoint.x)
						{
							StartPoint.x = pt.x;
							StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
						}
						else
						{
							EndPoint.x = pt.x;
							EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
						}

						if (StartPoint.y > EndPoint.y)
						{
							StartPoint.y = StartPoint.y + dY;
							StartValue.Y = Scale.YToPrice(StartPoint.y);
						}
						else
						{
							EndPoint.y = EndPoint.y + dY;
							EndValue.Y = Scale.YToPrice(EndPoint.y);
						}
					}
					break;
			}

			// The reference point is advanced, so the next event's delta is measured from here.
			mStartMouseX = pt.x;
			mStartMouseY = pt.y;
			Chart.Update();
		}

		public override void OnMouseUp(D2DPoint pt)
		{
			if (Chart == null)
				return;

			if (IsHidden)
				return;

			var lastPart = mActivePart;
			mActivePart = ArcsDragState.None;
			// The object stays selected if the release is over one of its lines or a drag was in
			// progress.
			var keepSelected = HitTest(pt) || Chart.isDragging;

			if (HasChanged)
			{
				// Drawing-complete is reported only when a handle or Move was active during this
				// press.
				if (lastPart != ArcsDragState.None)
					Chart.RaiseUserDrawingComplete(Key, ObjectKind);

				Chart.isDragging = false;
				mActivePart = ArcsDragState.None;
				// The dragged pixel positions are stored as bar and price values, with X snapped
				// to a bar.
				ConvertPixelsToValues();
				HasChanged = keepSelected;
			}

			Chart.ResetDirtyFlags();
			HasChanged = keepSelected;
			Chart.needsRedraw = true;
			Chart.InvalidateIfSet();
			mSelectionState = SelectionState.Inactive;
			Chart.ApplyToggle(RefreshKind.DrawingObject, false);
		}

		/// <summary>
		/// Selects the object (if Selectable) and arms a LowerEnd drag. The reference point is
		/// seeded with the chart's current point, rounded, so the next OnMouseDown moves the
		/// lower-end handle without a prior hit test.
		/// </summary>
		public override void Refresh()
		{
			HasChanged = Selectable;
			mActivePart = ArcsDragState.LowerEnd;
			mSelectionState = SelectionState.Active;
			mStartMouseX = (int)OhlcSeriesPainter.RoundValue(Chart.FetchPointX(), 'Ó', 132);
			mStartMouseY = (int)OhlcSeriesPainter.RoundValue(Chart.FetchPointY(), '+', 124);
		}

		public override void ConvertPixelsToValues()
		{
			StartValue.X = Chart.PeriodAtPixel(StartPoint.x);
			EndValue.X = Chart.PeriodAtPixel(EndPoint.x);
			StartValue.Y = Scale.YToPrice(StartPoint.y);
			EndValue.Y = Scale.YToPrice(EndPoint.y);
			// X is snapped by rounding to a whole bar and taking that bar's pixel. For example, a
			// value of 41.6 becomes the pixel of bar 42 if the rounding is to nearest.
			StartPoint.x = (float)Chart.XPixelFromPeriod((int)OhlcSeriesPainter.RoundValue(StartValue.X, 'Ÿ', 303), false);
			EndPoint.x = (float)Chart.XPixelFromPeriod((int)OhlcSeriesPainter.RoundValue(EndValue.X, 'ɵ', 546), false);

			// Y is not taken from StartPoint. It comes from the band lines' stored ends: whichever
			// band has the smaller starting Y supplies StartPoint.y, and the other band's end
			// supplies EndPoint.y, so the corners span both bands.
			if (mParameters.Items[0].StartY < mParameters.Items[2].StartY)
			{
				StartPoint.y = (float)mParameters.Items[0].StartY;
				EndPoint.y = (float)mParameters.Items[2].EndY;
			}
			else
			{
				StartPoint.y = (float)mParameters.Items[2].StartY;
				EndPoint.y = (float)mParameters.Items[0].EndY;
			}
		}

		public override bool HitTest(D2DPoint pt)
		{
			// A quick rejection step: points more than 8 px left of StartPoint or right of
			// EndPoint miss before any line test runs.
			if (pt.x < StartPoint.x - 8f)
				return false;

			if (pt.x > EndPoint.x + 8f)
				return false;

			// The point hits if it is near any of the three stored segments, each spanning the
			// clip rectangle's width.
			for (var x = 0; x < 3; x++)
			{
				var pointA = new D2DPoint((float)mParameters.Items[x].StartX, (float)mParameters.Items[x].StartY);
				var pointB = new D2DPoint((float)mParameters.Items[x].EndX, (float)mParameters.Items[x].EndY);

				if (IsNearLine(ref pointA, ref pointB, pt))
					return true;
			}

			return false;
		}

		private void ReDrawLines(D2DGraphics gcDisplayWindow, D2DRect visibleBounds)
		{
			#region Drawing

			var barFirst = (int)OhlcSeriesPainter.RoundValue(StartValue.X, '×', 128);
			var barLast = (int)OhlcSeriesPainter.RoundValue(EndValue.X, '\u0383', 980);

			// Bar indexes are clamped into range. Negatives become 0, indexes past the last bar
			// become count minus one, and a reversed pair collapses to a single bar.
			if (barFirst < 0) 
				barFirst = 0;

			if (barLast < 0) 
				barLast = 0;

			var dataFeed = AverageTrueRangeIndicator.GetBarSeriesForControl(Chart);
			if (dataFeed == null)
				return;

			var barRange = OnPanelsIndexesChangedArgs.GetCloseValues<BarSerieInterface>(dataFeed, -1, 'č', 294);
			if (barRange == null)
				return;

			if (barRange.Length == 0)
				return;

			if (barFirst > OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(dataFeed, 'ǉ', 448) - 1)
				barFirst = OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(dataFeed, '\u0094', 157) - 1;

			if (barLast > OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(dataFeed, 'Ǔ', 474) - 1)
				barLast = OnOpenColoredAreasSettingsArgs.GetBarCount<BarSerieInterface>(dataFeed, '\u0361', 872) - 1;

			double sum = 0;
			double sum2 = 0;
			double sum3 = 0;
			double sum5 = 0;
			int n, count;

			if (barFirst > barLast)
				barLast = barFirst;

			// The fit runs over closes at barFirst through barLast minus one, with x running
			// 1..barCount. For barFirst 10 and barLast 14, barCount is 4, Σx is 10, Σx² is 30 and
			// e = 30 − 100/4 = 5.
			var barCount = barLast - barFirst;
			for (n = 1; n <= barCount; n++)
			{
				var close = barRange[barFirst + n - 1];
				sum += n;
				sum2 += close;
				sum3 += n * n;
				sum5 += close * n;
			}

			n = barCount;
			// a is the least-squares slope. b is the mean close minus a times floor(n/2). c
			// rescales the slope to n·a/(n−1) per bar; in the example, with n 4 and floor 2, c =
			// 4a/3.
			var d = sum5 - sum * sum2 / n;
			var e = sum3 - sum * sum / n;
			var a = d / e;
			var b = 1.0 / n * sum2 - (int)(n / 2.0) * a;
			var c = (n * a + b - b) / (barCount - 1);

			// The mean squared residual is taken over every bar from barFirst to barLast
			// inclusive, one more than the fit used (five bars in the example). The fitted value
			// at step count is b + c·(count−1).
			double sum7 = 0;
			count = 0;
			for (n = barFirst; n <= barLast; n++)
			{
				count++;
				var vs = b + c * (count - 1);
				var value = barRange[n] - vs;
				value *= value;
				sum7 += value;
			}

			if (count > 0)
				sum7 /= count;

			// The band offset in price units is twice ComputeRoot's result on the mean squared
			// residual.
			sum7 = 2.0 * OnMouseMoveEventArgs.ComputeRoot(sum7, '\u007F', ' ');
			count = 0;

			double dayErrValue = 0;
			double value1;
			double value2;

			// Each bar draws three segments from the previous bar's pixel column to its own,
			// running from the previous fitted value to the current one. The bands are shifted by
			// plus and minus the offset.
			for (n = barFirst; n <= barLast; n++)
			{
				count++;
				var current = b + c * (count - 1);
				var pointAX = (float)Chart.XPixelFromPeriod(n - 1, false);
				var pointBX = (float)Chart.XPixelFromPeriod(n, false);

				value1 = Scale.PriceToY(dayErrValue + sum7);
				value2 = Scale.PriceToY(current + sum7);

				// The first and last bars record the line's pixel Y ends. HitTest, the handle
				// markers and ConvertPixelsToValues read these values.
				if (n == barFirst)
					mParameters.Items[2].StartY = value2;

				if (n == barLast)
					mParameters.Items[2].EndY = value2;

				// No segment is drawn while the previous fitted value is still 0, which is the
				// case on the first bar, so no line rises from price zero.
				if (DoubleHelper.Magnitude(dayErrValue, 747, 753) > double.Epsilon)
					ChartUtilities.DrawStyledLine(
						gcDisplayWindow,
						pointAX,
						(float)value1,
						pointBX,
						(float)value2,
						Color,
						LineWidth,
						DateTimeConversions.ToDashStyle(Stroke),
						D2DCapStyle.Flat,
						D2DCapStyle.Flat,
						D2DCapStyle.Round,
						D2DLineJoinStyle.Miter,
						null,
						170,
						198
						);

				value1 = Scale.PriceToY(dayErrValue - sum7);
				value2 = Scale.PriceToY(current - sum7);

				if (n == barFirst)
					mParameters.Items[0].StartY = value2;

				if (n == barLast)
					mParameters.Items[0].EndY = value2;

				if (DoubleHelper.Magnitude(dayErrValue, 2, 24) > double.Epsilon)
					ChartUtilities.DrawStyledLine(
						gcDisplayWindow,
						pointAX,
						(float)value1,
						pointBX,
						(float)value2,
						Color,
						LineWidth,
						DateTimeConversions.ToDashStyle(Stroke),
						D2DCapStyle.Flat,
						D2DCapStyle.Flat,
						D2DCapStyle.Round,
						D2DLineJoinStyle.Miter,
						null,
						179,
						223
						);

				value1 = Scale.PriceToY(dayErrValue);
				value2 = Scale.PriceToY(current);

				if (n == barFirst)
					mParameters.Items[1].StartY = value2;

				if (n == barLast)
					mParameters.Items[1].EndY = value2;

				if (DoubleHelper.Magnitude(dayErrValue, 75, 81) > double.Epsilon)
					ChartUtilities.DrawStyledLine(
						gcDisplayWindow,
						pointAX,
						(float)value1,
						pointBX,
						(float)value2,
						Color,
						LineWidth,
						DateTimeConversions.ToDashStyle(Stroke),
						D2DCapStyle.Flat,
						D2DCapStyle.Flat,
						D2DCapStyle.Round,
						D2DLineJoinStyle.Miter,
						null,
						176,
						220
						);

				// The current fitted value becomes the left end of the next bar's segments.
				dayErrValue = current;
			}

			// All three segments span the clip rectangle horizontally, whatever the bar range
			// drawn.
			mParameters.Items[0].StartX = visibleBounds.left;
			mParameters.Items[0].EndX = visibleBounds.right;
			mParameters.Items[1].StartX = visibleBounds.left;
			mParameters.Items[1].EndX = visibleBounds.right;
			mParameters.Items[2].StartX = visibleBounds.left;
			mParameters.Items[2].EndX = visibleBounds.right;

			// Vertical lines at the clip rectangle's left and right edges are added while the
			// whole channel is being moved.
			if (IsHidden || mActivePart == ArcsDragState.Move)
			{
				ChartUtilities.DrawStyledLine(
					gcDisplayWindow,
					visibleBounds.left,
					(float)(Scale.LowerBound + Scale.Offset),
					visibleBounds.left,
					(float)Scale.Height,
					Color,
					LineWidth,
					DateTimeConversions.ToDashStyle(Stroke),
					D2DCapStyle.Flat,
					D2DCapStyle.Flat,
					D2DCapStyle.Round,
					D2DLineJoinStyle.Miter,
					null,
					490,
					390
					);

				ChartUtilities.DrawStyledLine(
					gcDisplayWindow,
					visibleBounds.right,
					(float)(Scale.LowerBound + Scale.Offset),
					visibleBounds.right,
					(float)Scale.Height,
					Color,
					LineWidth,
					DateTimeConversions.ToDashStyle(Stroke),
					D2DCapStyle.Flat,
					D2DCapStyle.Flat,
					D2DCapStyle.Round,
					D2DLineJoinStyle.Miter,
					null,
					572,
					592
					);
			}

			if (!HasChanged)
				return;

			// Handle markers are placed only at both ends of the two band lines (indexes 0 and 2).
			// The middle line gets none.
			var markers = new List<D2DPoint>();
			for (var x = 0; x < mParameters.Items.Count; x++)
			{
				var part = mParameters.Items[x];
				if (part == null)
					continue;

				if (x != 0 && x != 2)
					continue;

				markers.Add(new D2DPoint((float)part.StartX, (float)part.StartY));
				markers.Add(new D2DPoint((float)part.EndX, (float)part.EndY));
			}

			Chart.DrawPointMarkers(gcDisplayWindow, markers, Color, LineWidth);
			#endregion
		}

		protected override void OnDraw(D2DGraphics gcDisplayWindow)
		{
			if (gcDisplayWindow == null)
				return;

			if (Chart == null)
				return;

			if (Scale == null)
				return;

			// The same start/end handle flip as in OnMouseDown, so a draw that normalizes the
			// corners keeps the dragged handle consistent.
			if (NormalizePoints(ref StartPoint, ref EndPoint))
			{
				switch (mActivePart)
				{
					case ArcsDragState.UpperStart:
						mActivePart = ArcsDragState.UpperEnd;
						break;
					case ArcsDragState.UpperEnd:
						mActivePart = ArcsDragState.UpperStart;
						break;
					case ArcsDragState.LowerStart:
						mActivePart = ArcsDragState.LowerEnd;
						break;
					case ArcsDragState.LowerEnd:
						mActivePart = ArcsDragState.LowerStart;
						break;
				}
			}

			ConvertValuesToPixels();
			if (IsHidden)
				return;

			var width = GetWidth();
			var height = GetHeight();
			// The clip rectangle starts at StartPoint and uses GetWidth and GetHeight. Bounds is
			// inset 5 px on every side, so a 100 by 60 clip gives 90 by 50 bounds.
			ClipRect = new D2DRect(StartPoint.x, StartPoint.y, width, height);
			Bounds = new D2DRect(StartPoint.x + 5f, StartPoint.y + 5f, width - 10f, height - 10f);

			ReDrawLines(gcDisplayWindow, ClipRect);

			if (!HasChanged)
				return;

			// A second set of four markers at StartPoint.x and EndPoint.x, using the band Y values
			// that ReDrawLines just stored.
			var points = new D2DPoint[]
			{
				new D2DPoint(StartPoint.x, (float)mParameters.Items[2].StartY),
				new D2DPoint(EndPoint.x, (float)mParameters.Items[2].EndY),
				new D2DPoint(StartPoint.x, (float)mParameters.Items[0].StartY),
				new D2DPoint(EndPoint.x, (float)mParameters.Items[0].EndY)
			};
			Chart.DrawPointMarkers(gcDisplayWindow, points, Color, LineWidth);
		}
		#endregion

		/// <summary>
		/// Converts point to screen coordinates with Control.PointToScreen only when keyA XOR keyB
		/// equals 57. Any other pair returns the point unchanged.
		/// </summary>
		internal static Point ToScreenPoint<T>(T control, Point point, int keyA, int keyB) where T : Control
		{
			if (((keyB ^ keyA) - 57) == 0)
				return control.PointToScreen(point);

			return point;
		}
	}
}
