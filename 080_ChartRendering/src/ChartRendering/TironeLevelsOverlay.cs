/*
 * Draws three horizontal levels across a user-placed rectangle on a price chart and lets the user
 * move or resize that rectangle with the pointer. On each draw, DrawLevels maps the rectangle's
 * left and right pixel edges to bar indexes, takes the highest and lowest of the primary bar
 * series over those bars, and places lines at the upper third, the midpoint and the lower third of
 * that range. The pixel segments stored in levels then drive HitTest, the four corner handles and
 * UpdateLayout. A drag runs UpdateDrag, then MoveHandle for each pointer step, then ReleaseDrag;
 * snapshot.anchorState is Down while a drag is active and Up after release.
 */
using System.Collections.Generic;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
	internal sealed class TironeLevelsOverlay : OverlayBase
	{
		/// <summary>
		/// Three segments in pixel coordinates: index 0 is the upper line, 1 the middle and 2 the
		/// lower; DrawLevels rewrites them on each draw.
		/// </summary>
		private readonly List<LineSegment> levels;

		/// <summary>
		/// Which edge or corner MoveHandle changes; None outside a drag.
		/// </summary>
		private DragMode dragMode;

		/// <summary>
		/// Pointer y at the last drag step; MoveHandle subtracts it to get dy.
		/// </summary>
		private float lastY;

		/// <summary>
		/// anchorState marks an active drag (Down) and anchorPrice holds the pointer x at the last
		/// drag step, paired with lastY.
		/// </summary>
		private QuadrantLinesOverlay.TrendSnapshot snapshot;

		public TironeLevelsOverlay(D2DColor color, string key, AxisScaleCalculator scale)
			: base(color, scale)
		{
			snapshot = new QuadrantLinesOverlay.TrendSnapshot();
			levels = new List<LineSegment>();
			snapshot.anchorState = ChartDirection.Up;
			InitializeOverlay();
			objectType = ObjectType.otTironeLevels;
			// Placeholder segments are needed because HitTest, UpdateDrag and UpdateLayout index
			// levels[0] to levels[2] before the first draw fills them.
			for (int i = 0; i < 3; i++)
			{
				levels.Add(new LineSegment(0.0, 0.0, 0.0, 0.0));
			}
			panel = scale;
			chart = (scale != null) ? scale.Chart : null;
			lineColor = color;
			isHidden = false;
			dragMode = DragMode.None;
			snapshot.anchorState = ChartDirection.Up;
			snapshot.anchorPrice = 0f;
			lastY = 0f;
			objectKey = key;
		}

		protected override void SetSelected(bool selected)
		{
			base.SetSelected(selected);
		}

		/// <summary>
		/// Ends any drag state, leaves editing mode and snaps the rectangle to the drawn lines
		/// through UpdateLayout.
		/// </summary>
		public override void Finish()
		{
			snapshot.anchorPrice = 0f;
			lastY = 0f;
			if (chart != null)
			{
				chart.IsEditing = false;
				chart.UpdateState();
				chart.NeedsRefresh = true;
			}
			isSelected = false;
			UpdateLayout();
			isHidden = false;
		}

		/// <summary>
		/// Only a selected overlay reports itself to the chart owner.
		/// </summary>
		public override void NotifyChartPoint(D2DPoint point)
		{
			if (isSelected)
			{
				StockChartControl owner = chart;
				if (owner != null)
				{
					owner.NotifyObjectSelected(objectType, objectKey);
				}
			}
		}

		/// <summary>
		/// Starts or continues a press on the overlay: a miss deselects it; a hit selects it,
		/// records the pointer position and picks the drag mode.
		/// </summary>
		public override void UpdateDrag(D2DPoint point)
		{
			if (chart == null || panel == null)
			{
				return;
			}
			if (isHidden)
			{
				return;
			}
			if (!HitTest(point))
			{
				bool wasSelected = isSelected;
				isSelected = false;
				panel.MarkDirty();
				if (wasSelected)
				{
					chart.UpdateState();
					snapshot.anchorState = ChartDirection.Down;
					chart.RequestRedraw(ChartFlag.Refresh, true);
				}
				return;
			}
			if (!isSelectable)
			{
				return;
			}
			chart.Redraw();
			// When another object is already selected and this one is not, it does not take over
			// the press.
			if (chart.GetSelectedCount() != 0 && !isSelected)
			{
				return;
			}
			chart.IsEditing = true;
			chart.UpdateState();
			// The anchor is captured only when no drag is active, so repeated calls during one
			// drag keep the original reference point.
			if (snapshot.anchorState != ChartDirection.Down)
			{
				snapshot.anchorPrice = point.x;
				lastY = point.y;
			}
			// A mode left by ResetState is kept unless a handle test below replaces it.
			if (dragMode == DragMode.None)
			{
				dragMode = DragMode.Move;
			}
			// The top handles are the ends of the upper line; the bottom checks run afterwards, so
			// a point near both a top and a bottom handle ends as a bottom mode.
			D2DPoint handle = levels[0].StartPoint();
			if (EquiVolumeShadowParameters.IsNearPoint(ref handle, point, 8, 39, 34))
			{
				dragMode = DragMode.TopLeft;
			}
			else
			{
				handle = levels[0].EndPoint();
				if (EquiVolumeShadowParameters.IsNearPoint(ref handle, point, 8, 21, 16))
				{
					dragMode = DragMode.TopRight;
				}
			}
			handle = levels[2].StartPoint();
			if (EquiVolumeShadowParameters.IsNearPoint(ref handle, point, 8, 39, 34))
			{
				dragMode = DragMode.BottomLeft;
			}
			else
			{
				handle = levels[2].EndPoint();
				if (EquiVolumeShadowParameters.IsNearPoint(ref handle, point, 8, 9, 12))
				{
					dragMode = DragMode.BottomRight;
				}
			}
			chart.Redraw();
			isSelected = true;
			snapshot.anchorState = ChartDirection.Down;
			chart.RequestRedraw(ChartFlag.Refresh, true);
		}

		/// <summary>
		/// Applies one pointer step to the rectangle, using the distance since the last step.
		/// </summary>
		public override void MoveHandle(D2DPoint point)
		{
			if (chart == null || panel == null)
			{
				return;
			}
			if (!isSelected || snapshot.anchorState != ChartDirection.Down)
			{
				return;
			}
			// When the points are swapped, left and right corner modes swap too, so the corner
			// under the pointer stays the one being dragged.
			if (OverlayBase.SwapIfReversed(ref startPoint, ref endPoint))
			{
				switch (dragMode)
				{
				case DragMode.TopLeft:
					dragMode = DragMode.TopRight;
					break;
				case DragMode.TopRight:
					dragMode = DragMode.TopLeft;
					break;
				case DragMode.BottomLeft:
					dragMode = DragMode.BottomRight;
					break;
				case DragMode.BottomRight:
					dragMode = DragMode.BottomLeft;
					break;
				}
			}
			float dx = point.x - snapshot.anchorPrice;
			float dy = point.y - lastY;
			// When neither delta's ToAbsolute result exceeds float.Epsilon the method returns
			// before updating the anchor, so tiny steps accumulate into later deltas.
			if (!(ScoreTracker.ToAbsolute(dx, 'Ǿ', 426) > float.Epsilon) && !(ScoreTracker.ToAbsolute(dy, '¨', 252) > float.Epsilon))
			{
				return;
			}
			switch (dragMode)
			{
			case DragMode.Move:
			{
				OnFlatOpenPositionArgs.OffsetPoint(ref startPoint, dx, dy, 'ƨ', 'ǁ');
				OnFlatOpenPositionArgs.OffsetPoint(ref endPoint, dx, dy, 'À', '©');
				startValue.X = chart.PixelToX(startPoint.x);
				endValue.X = chart.PixelToX(endPoint.x);
				// With a zero start value both values come from pixels; otherwise only the start
				// is converted and the end shifts by the same value change, keeping their gap:
				// start 100 and end 90, start moving to 103, gives a shift of 3 and an end of 93.
				if (DateConversionExtensions.IsZero(startValue.Y))
				{
					startValue.Y = panel.YToValue(startPoint.y);
					endValue.Y = panel.YToValue(endPoint.y);
				}
				else
				{
					double previousY = startValue.Y;
					startValue.Y = panel.YToValue(startPoint.y);
					double shift = startValue.Y - previousY;
					endValue.Y = endValue.Y + shift;
				}
				break;
			}
			// Each corner mode moves whichever point holds that edge: TopLeft takes the smaller x
			// and smaller y, since screen y grows downward; on equal coordinates the end point
			// moves.
			case DragMode.TopLeft:
				if (startPoint.x < endPoint.x)
				{
					startPoint.x = startPoint.x + dx;
					startValue.X = chart.PixelToX(startPoint.x);
				}
				else
				{
					endPoint.x = endPoint.x + dx;
					endValue.X = chart.PixelToX(endPoint.x);
				}
				if (startPoint.y < endPoint.y)
				{
					startPoint.y = startPoint.y + dy;
					startValue.Y = panel.YToValue(startPoint.y);
				}
				else
				{
					endPoint.y = endPoint.y + dy;
					endValue.Y = panel.YToValue(endPoint.y);
				}
				break;
			// TopRight takes the larger x and the smaller y.
			case DragMode.TopRight:
				if (startPoint.x > endPoint.x)
				{
					startPoint.x = startPoint.x + dx;
					startValue.X = chart.PixelToX(startPoint.x);
				}
				else
				{
					endPoint.x = endPoint.x + dx;
					endValue.X = chart.PixelToX(endPoint.x);
				}
				if (startPoint.y < endPoint.y)
				{
					startPoint.y = startPoint.y + dy;
					startValue.Y = panel.YToValue(startPoint.y);
				}
				else
				{
					endPoint.y = endPoint.y + dy;
					endValue.Y = panel.YToValue(endPoint.y);
				}
				break;
			// BottomLeft takes the smaller x and the larger y.
			case DragMode.BottomLeft:
				if (startPoint.x < endPoint.x)
				{
					startPoint.x = startPoint.x + dx;
					startValue.X = chart.PixelToX(startPoint.x);
				}
				else
				{
					endPoint.x = endPoint.x + dx;
					endValue.X = chart.PixelToX(endPoint.x);
				}
				if (startPoint.y > endPoint.y)
				{
					startPoint.y = startPoint.y + dy;
					startValue.Y = panel.YToValue(startPoint.y);
				}
				else
				{
					endPoint.y = endPoint.y + dy;
					endValue.Y = panel.YToValue(endPoint.y);
				}
				break;
			// BottomRight takes the larger x and the larger y.
			case DragMode.BottomRight:
				if (startPoint.x > endPoint.x)
				{
					startPoint.x = startPoint.x + dx;
					startValue.X = chart.PixelToX(startPoint.x);
				}
				else
				{
					endPoint.x = endPoint.x + dx;
					endValue.X = chart.PixelToX(endPoint.x);
				}
				if (startPoint.y > endPoint.y)
				{
					startPoint.y = startPoint.y + dy;
					startValue.Y = panel.YToValue(startPoint.y);
				}
				else
				{
					endPoint.y = endPoint.y + dy;
					endValue.Y = panel.YToValue(endPoint.y);
				}
				break;
			}
			// Moving the anchor to the current point makes the next call's delta relative to this
			// step.
			snapshot.anchorPrice = point.x;
			lastY = point.y;
			chart.Update();
		}

		/// <summary>
		/// Ends a drag: reports a move when any drag mode was active, settles selection and sets
		/// anchorState to Up so MoveHandle ignores further steps.
		/// </summary>
		public override void ReleaseDrag(D2DPoint point)
		{
			if (chart == null || panel == null)
			{
				return;
			}
			if (isHidden)
			{
				return;
			}
			if (dragMode != DragMode.None)
			{
				chart.NotifyObjectMoved(objectKey, objectType);
			}
			dragMode = DragMode.None;
			// Read before IsEditing is cleared below, so a press that set editing mode keeps the
			// overlay selected even when the release point misses it.
			bool keepSelected = HitTest(point) || chart.IsEditing;
			if (isSelected)
			{
				chart.IsEditing = false;
				dragMode = DragMode.None;
				UpdateLayout();
			}
			chart.Redraw();
			isSelected = keepSelected;
			chart.NeedsRefresh = true;
			chart.UpdateState();
			snapshot.anchorState = ChartDirection.Up;
			chart.RequestRedraw(ChartFlag.Refresh, false);
		}

		/// <summary>
		/// Snaps the rectangle's top to the upper line and its bottom to the lower line as last
		/// drawn.
		/// </summary>
		public override void UpdateLayout()
		{
			base.UpdateLayout();
			startPoint.y = (int)Rounding.Round(levels[0].StartY, 130, 192);
			endPoint.y = (int)Rounding.Round(levels[2].EndY, 903, 965);
		}

		/// <summary>
		/// Puts the overlay straight into a BottomRight drag anchored at the current mouse
		/// position, so the next MoveHandle calls resize from that corner.
		/// </summary>
		public override void ResetState()
		{
			isSelected = isSelectable;
			dragMode = DragMode.BottomRight;
			snapshot.anchorState = ChartDirection.Down;
			snapshot.anchorPrice = (int)Rounding.Round(chart.GetMouseX(), 48, 114);
			lastY = (int)Rounding.Round(chart.GetMouseY(), 412, 478);
		}

		protected override void DrawOverlay(D2DGraphics g)
		{
			if (chart == null || panel == null)
			{
				return;
			}
			if (isHidden)
			{
				return;
			}
			// Same normalization as in MoveHandle, keeping the drag mode matched to the corner
			// under the pointer.
			if (OverlayBase.SwapIfReversed(ref startPoint, ref endPoint))
			{
				switch (dragMode)
				{
				case DragMode.TopLeft:
					dragMode = DragMode.TopRight;
					break;
				case DragMode.TopRight:
					dragMode = DragMode.TopLeft;
					break;
				case DragMode.BottomLeft:
					dragMode = DragMode.BottomRight;
					break;
				case DragMode.BottomRight:
					dragMode = DragMode.BottomLeft;
					break;
				}
			}
			UpdateExtent();
			float width = GetWidth();
			float height = GetHeight();
			bounds = new D2DRect(startPoint.x, startPoint.y, width, height);
			// innerBounds is inset by 5 on each side, so 10 less in width and height.
			innerBounds = new D2DRect(startPoint.x + 5f, startPoint.y + 5f, width - 10f, height - 10f);
			DrawLevels(g, bounds);
		}

		/// <summary>
		/// True when the point lies within 8 units of the rectangle's horizontal span and
		/// IsNearSegment accepts it for any of the three lines; the middle line counts although it
		/// has no handle.
		/// </summary>
		public override bool HitTest(D2DPoint point)
		{
			if (point.x < startPoint.x - 8f)
			{
				return false;
			}
			if (point.x > endPoint.x + 8f)
			{
				return false;
			}
			foreach (LineSegment level in levels)
			{
				D2DPoint start = new D2DPoint((float)level.StartX, (float)level.StartY);
				D2DPoint end = new D2DPoint((float)level.EndX, (float)level.EndY);
				if (OverlayBase.IsNearSegment(ref start, ref end, point))
				{
					return true;
				}
			}
			return false;
		}

		private void DrawLevels(D2DGraphics g, D2DRect rect)
		{
			if (g == null || chart == null || panel == null)
			{
				return;
			}
			// Pixel edges become bar indexes by adding the first visible index, then are clamped
			// to zero and to the last bar, and a reversed range collapses to one bar.
			int firstIndex = (int)Rounding.Round(chart.XValueFromPixel(rect.left) + chart.FirstVisibleIndex, 220, 158);
			int lastIndex = (int)Rounding.Round(chart.XValueFromPixel(rect.right) + chart.FirstVisibleIndex, 680, 746);
			if (firstIndex < 0)
			{
				firstIndex = 0;
			}
			if (lastIndex < 0)
			{
				lastIndex = 0;
			}
			BarSerie series = (BarSerie)ChartPanelRenderer.GetPrimarySeries(chart);
			if (series == null)
			{
				return;
			}
			List<D2DPoint> handles = new List<D2DPoint>();
			// The high starts at negative infinity and the low at positive infinity; both are filled
			// by FillHighestLowest. If nothing fills them, the levels are computed from infinities.
			double highest = double.NegativeInfinity;
			double lowest = double.PositiveInfinity;
			if (firstIndex > LineSegment.GetBarCount<BarSerieInterface>(series, 'é', 'º') - 1)
			{
				firstIndex = LineSegment.GetBarCount<BarSerieInterface>(series, '΅', 'ϖ') - 1;
			}
			if (lastIndex > LineSegment.GetBarCount<BarSerieInterface>(series, '˯', 'ʼ') - 1)
			{
				lastIndex = LineSegment.GetBarCount<BarSerieInterface>(series, 'ſ', 'Ĭ') - 1;
			}
			if (firstIndex > lastIndex)
			{
				lastIndex = firstIndex;
			}
			AreaIndicator.FillHighestLowest<BarSerieInterface>(series, firstIndex, lastIndex, ref highest, ref lowest, '\u0346', '\u0358');

			// With highest 120 and lowest 90 the range is 30, so the lines fall at 110, 105 and
			// 100; rect.top is reused as the current line's y.
			double level = highest - (highest - lowest) / 3.0;
			rect.top = (float)panel.ValueToY(level);
			ChartStateSerializer.DrawStyledLine<D2DGraphics>(g, rect.left, rect.top, rect.right, rect.top, lineColor, lineWidth, DateConversionExtensions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 532, 'ɔ');
			levels[0].StartX = rect.left;
			levels[0].StartY = rect.top;
			levels[0].EndX = rect.right;
			levels[0].EndY = rect.top;
			// Only the upper and lower lines get handles, giving the four corners the drag modes
			// test.
			handles.Add(new D2DPoint(rect.left, rect.top));
			handles.Add(new D2DPoint(rect.right, rect.top));

			level = lowest + (highest - lowest) / 2.0;
			rect.top = (float)panel.ValueToY(level);
			ChartStateSerializer.DrawStyledLine<D2DGraphics>(g, rect.left, rect.top, rect.right, rect.top, lineColor, lineWidth, DateConversionExtensions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 260, 'ń');
			levels[1].StartX = rect.left;
			levels[1].StartY = rect.top;
			levels[1].EndX = rect.right;
			levels[1].EndY = rect.top;

			level = lowest + (highest - lowest) / 3.0;
			rect.top = (float)panel.ValueToY(level);
			ChartStateSerializer.DrawStyledLine<D2DGraphics>(g, rect.left, rect.top, rect.right, rect.top, lineColor, lineWidth, DateConversionExtensions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 593, 'ȑ');
			levels[2].StartX = rect.left;
			levels[2].StartY = rect.top;
			levels[2].EndX = rect.right;
			levels[2].EndY = rect.top;
			handles.Add(new D2DPoint(rect.left, rect.top));
			handles.Add(new D2DPoint(rect.right, rect.top));

			// In Move mode, vertical lines mark the rectangle's left and right edges from the
			// panel's padded minimum to its maximum.
			if (isHidden || dragMode == DragMode.Move)
			{
				float top = (float)(panel.MinValue + panel.Padding);
				float bottom = (float)panel.MaxValue;
				ChartStateSerializer.DrawStyledLine<D2DGraphics>(g, rect.left, top, rect.left, bottom, lineColor, lineWidth, DateConversionExtensions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 411, 'Ǜ');
				g.DrawLine(rect.right, top, rect.right, bottom, lineColor, (float)lineWidth, DateConversionExtensions.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, (float[])null);
			}
			if (isSelected)
			{
				chart.DrawSelectionHandles(g, handles, lineColor, lineWidth);
			}
		}
	}
}
