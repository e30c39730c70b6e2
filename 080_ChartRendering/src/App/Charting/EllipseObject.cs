/*
 * An ellipse drawing tool for the chart that the user can select, move and resize with the mouse,
 * and that is redrawn from its two corner points. OnMouseDown picks which handle the pointer
 * grabbed, OnMouseMove moves the pixel corners startPoint and endPoint by the pointer delta and
 * turns them into chart values, and OnMouseUp ends the drag and raises the change event. lastX and
 * dragInfo.scale hold the last pointer X and Y, dragInfo.owner gates whether moves count as a
 * drag, and dragHandle carries the grabbed handle from press to release. Draw rebuilds the ellipse
 * geometry that HitTest later uses, so hit testing matches the last drawn frame.
 */
using StockChartDX;
using StockChartDX.PriceStyles.Settings;
using unvell.D2DLib;

namespace App.Charting
{
	internal sealed class EllipseObject : ChartObjectBase
	{
		/// <summary>
		/// Set only in Draw from the normalised bounds; HitTest reads it, so before the first Draw
		/// it is the default struct.
		/// </summary>
		private D2DEllipse ellipse;

		/// <summary>
		/// The handle picked in OnMouseDown, which decides how OnMouseMove applies the delta; None
		/// means no drag is active.
		/// </summary>
		private ToolState dragHandle;

		private float lastX;

		/// <summary>
		/// Only two members are used: owner (Pressed or Released) lets OnMouseMove act, and scale
		/// stores the last pointer Y beside lastX.
		/// </summary>
		private BinaryIOExtensions.ScaleSettings dragInfo = new BinaryIOExtensions.ScaleSettings();

		public EllipseObject(D2DColor color, string name, ChartCache cache)
			: base(color, cache)
		{
			InitializeObject();
			objectType = ObjectType.otEllipse;
			chartCache = cache;
			chart = cache != null ? cache.Chart : null;
			this.color = color;
			hidden = false;
			dragHandle = ToolState.None;
			dragInfo.owner = ChannelState.Released;
			lastX = 0f;
			dragInfo.scale = 0f;
			objectName = name;
		}

		protected override void OnSelectedChanged(bool value)
		{
			base.OnSelectedChanged(value);
		}

		/// <summary>
		/// Clears the drag anchor and selection, then recomputes values from the current points
		/// through UpdateValues.
		/// </summary>
		public override void ResetState()
		{
			lastX = 0f;
			dragInfo.scale = 0f;
			if (chart != null)
			{
				chart.IsDraggingObject = false;
				chart.RedrawChart();
				chart.RedrawRequired = true;
			}
			selected = false;
			UpdateValues();
			hidden = false;
		}

		public override void OnMouseClick(D2DPoint point)
		{
			// A click is reported only for an object that is already selected, so the press that
			// selects it raises no click event.
			if (!selected)
			{
				return;
			}
			StockChartControl control = chart;
			if (control != null)
			{
				control.RaiseObjectClick(objectType, objectName);
			}
		}

		public override void OnMouseDown(D2DPoint point)
		{
			if (chart == null)
			{
				return;
			}
			if (hidden)
			{
				return;
			}
			if (!HitTest(point) || !editable)
			{
				// On a miss, the chart is redrawn only when the object was selected before, since
				// only then does its look change.
				bool wasSelected = selected;
				selected = false;
				chartCache.InvalidateRender();
				if (wasSelected)
				{
					chart.RedrawChart();
				}
				dragInfo.owner = ChannelState.Pressed;
				chart.RaiseChartEvent(ChartEvent.ObjectDragging, true);
				return;
			}
			chart.RefreshObjects();
			// If a different object is already selected, this one leaves it alone.
			if (chart.GetSelectedObjectsCount() != 0 && !selected)
			{
				return;
			}
			chart.IsDraggingObject = true;
			// When owner is already Pressed, as after RefreshPosition, the stored anchor is kept,
			// so the drag continues from there and not from the click.
			if (dragInfo.owner != ChannelState.Pressed)
			{
				lastX = point.x;
				dragInfo.scale = point.y;
			}
			D2DPoint topLeft = new D2DPoint(startPoint.x, startPoint.y);
			D2DPoint topRight = new D2DPoint(endPoint.x, startPoint.y);
			D2DPoint bottomLeft = new D2DPoint(startPoint.x, endPoint.y);
			D2DPoint bottomRight = new D2DPoint(endPoint.x, endPoint.y);
			// Corners are tried in order and the first that IsNearPoint accepts wins, so on a tiny
			// ellipse whose corners overlap TopLeft is picked; a hit off every corner moves the
			// whole shape.
			if (KagiParameters.IsNearPoint(ref topLeft, point.x, point.y, 8, 540, 581))
			{
				dragHandle = ToolState.TopLeft;
			}
			else if (KagiParameters.IsNearPoint(ref topRight, point.x, point.y, 8, 778, 851))
			{
				dragHandle = ToolState.TopRight;
			}
			else if (KagiParameters.IsNearPoint(ref bottomLeft, point.x, point.y, 8, 184, 225))
			{
				dragHandle = ToolState.BottomLeft;
			}
			else if (KagiParameters.IsNearPoint(ref bottomRight, point.x, point.y, 8, 827, 866))
			{
				dragHandle = ToolState.BottomRight;
			}
			else
			{
				dragHandle = ToolState.Moving;
			}
			chart.RefreshObjects();
			selected = true;
			dragInfo.owner = ChannelState.Pressed;
			chart.RaiseChartEvent(ChartEvent.ObjectDragging, true);
		}

		public override void OnMouseMove(D2DPoint point)
		{
			if (chart == null || chartCache == null)
			{
				return;
			}
			if (!selected)
			{
				return;
			}
			if (dragInfo.owner != ChannelState.Pressed)
			{
				return;
			}
			// When the points were reordered, the handle is mirrored left to right, so it keeps
			// naming the corner under the pointer.
			if (SwapPointsIfReversed(ref startPoint, ref endPoint))
			{
				switch (dragHandle)
				{
				case ToolState.TopLeft:
					dragHandle = ToolState.TopRight;
					break;
				case ToolState.TopRight:
					dragHandle = ToolState.TopLeft;
					break;
				case ToolState.BottomLeft:
					dragHandle = ToolState.BottomRight;
					break;
				case ToolState.BottomRight:
					dragHandle = ToolState.BottomLeft;
					break;
				}
			}
			// Example: last pointer (100, 50) and pointer (104, 47) give dx 4 and dy -3.
			float dx = point.x - lastX;
			float dy = point.y - dragInfo.scale;
			// With no real movement it returns before lastX and scale are updated, so nothing
			// changes.
			if (!(CandlesFootprintImbalanceAborptionParameters.Abs(dx, 'ʩ', 'ʮ') > float.Epsilon) && !(CandlesFootprintImbalanceAborptionParameters.Abs(dy, 'ή', 'Ω') > float.Epsilon))
			{
				return;
			}
			switch (dragHandle)
			{
			// Both pixel corners shift, X indices come from the pixels, and the end Y value moves
			// by the same value shift as the start, keeping the value-space height; if
			// startValue.Y is invalid, both Y values are read from pixels.
			case ToolState.Moving:
				startPoint.x = startPoint.x + dx;
				startPoint.y = startPoint.y + dy;
				endPoint.x = endPoint.x + dx;
				endPoint.y = endPoint.y + dy;
				startValue.X = chart.XToIndex(startPoint.x);
				endValue.X = chart.XToIndex(endPoint.x);
				if (NumberChecks.IsInvalid(startValue.Y))
				{
					startValue.Y = chartCache.PixelToValue(startPoint.y);
					endValue.Y = chartCache.PixelToValue(endPoint.y);
				}
				else
				{
					double previousY = startValue.Y;
					startValue.Y = chartCache.PixelToValue(startPoint.y);
					// Example: start Y moves from 100 to 102, so an end Y of 110 becomes 112.
					double shift = startValue.Y - previousY;
					endValue.Y = endValue.Y + shift;
				}
				UpdatePoints();
				break;
			// TopLeft moves whichever point has the smaller x and the smaller y. Equal coordinates
			// fall to the else branch and move endPoint. Example: start (10, 20), end (50, 60) and
			// dx 5 make start.x 15.
			case ToolState.TopLeft:
				if (startPoint.x < endPoint.x)
				{
					startPoint.x = startPoint.x + dx;
					startValue.X = chart.XToIndex(startPoint.x);
				}
				else
				{
					endPoint.x = endPoint.x + dx;
					endValue.X = chart.XToIndex(endPoint.x);
				}
				if (startPoint.y < endPoint.y)
				{
					startPoint.y = startPoint.y + dy;
					startValue.Y = chartCache.PixelToValue(startPoint.y);
				}
				else
				{
					endPoint.y = endPoint.y + dy;
					endValue.Y = chartCache.PixelToValue(endPoint.y);
				}
				break;
			// TopRight moves the point with the larger x and the smaller y.
			case ToolState.TopRight:
				if (startPoint.x > endPoint.x)
				{
					startPoint.x = startPoint.x + dx;
					startValue.X = chart.XToIndex(startPoint.x);
				}
				else
				{
					endPoint.x = endPoint.x + dx;
					endValue.X = chart.XToIndex(endPoint.x);
				}
				if (startPoint.y < endPoint.y)
				{
					startPoint.y = startPoint.y + dy;
					startValue.Y = chartCache.PixelToValue(startPoint.y);
				}
				else
				{
					endPoint.y = endPoint.y + dy;
					endValue.Y = chartCache.PixelToValue(endPoint.y);
				}
				break;
			// BottomLeft moves the point with the smaller x and the larger y.
			case ToolState.BottomLeft:
				if (startPoint.x < endPoint.x)
				{
					startPoint.x = startPoint.x + dx;
					startValue.X = chart.XToIndex(startPoint.x);
				}
				else
				{
					endPoint.x = endPoint.x + dx;
					endValue.X = chart.XToIndex(endPoint.x);
				}
				if (startPoint.y > endPoint.y)
				{
					startPoint.y = startPoint.y + dy;
					startValue.Y = chartCache.PixelToValue(startPoint.y);
				}
				else
				{
					endPoint.y = endPoint.y + dy;
					endValue.Y = chartCache.PixelToValue(endPoint.y);
				}
				break;
			// BottomRight moves the point with the larger x and the larger y.
			case ToolState.BottomRight:
				if (startPoint.x > endPoint.x)
				{
					startPoint.x = startPoint.x + dx;
					startValue.X = chart.XToIndex(startPoint.x);
				}
				else
				{
					endPoint.x = endPoint.x + dx;
					endValue.X = chart.XToIndex(endPoint.x);
				}
				if (startPoint.y > endPoint.y)
				{
					startPoint.y = startPoint.y + dy;
					startValue.Y = chartCache.PixelToValue(startPoint.y);
				}
				else
				{
					endPoint.y = endPoint.y + dy;
					endValue.Y = chartCache.PixelToValue(endPoint.y);
				}
				break;
			}
			// The anchor moves only after a change was applied, so the next delta is measured from
			// here.
			lastX = point.x;
			dragInfo.scale = point.y;
			chart.Update();
		}

		public override void OnMouseUp(D2DPoint point)
		{
			if (chart == null)
			{
				return;
			}
			if (hidden)
			{
				return;
			}
			// Kept so that ObjectChanged is raised only when a press had picked a handle.
			ToolState previousHandle = dragHandle;
			dragHandle = ToolState.None;
			// Read before the drag flag is cleared, so a release that ends a drag keeps the object
			// selected.
			bool keepSelected = HitTest(point) || chart.IsDraggingObject;
			if (selected)
			{
				chart.CursorManager.SetCursor(MouseCursorEnum.MOUSE_DEFAULT);
				chart.IsDraggingObject = false;
				// Equal corners would leave a zero-size shape, so endPoint is moved by 20 and 10
				// to keep it visible and hittable.
				if (ValuePanelItem.ArePointsEqual(startPoint, endPoint, 680, 724))
				{
					DrawingObjectSerializationSupport.OffsetPoint(ref endPoint, 20f, 10f, 'ǆ', 'ǽ');
				}
			}
			UpdateValues();
			// Set before and after RefreshObjects, so the object ends the call with keepSelected.
			selected = keepSelected;
			chart.RefreshObjects();
			selected = keepSelected;
			chart.RedrawRequired = true;
			if (previousHandle != ToolState.None)
			{
				chart.RaiseObjectChanged(objectName, objectType);
			}
			chart.RedrawChart();
			// Released makes later OnMouseMove calls return at once until the next press.
			dragInfo.owner = ChannelState.Released;
			chart.RaiseChartEvent(ChartEvent.ObjectDragging, false);
		}

		public override bool HitTest(D2DPoint point)
		{
			if (!enabled || chart == null || chartCache == null)
			{
				return false;
			}
			// A large ellipse is hit only in a 16-pixel band inside its outline, so clicks in its
			// middle miss. Example: radii 40 and 30 leave an inner ellipse of 24 and 14. A smaller
			// ellipse is hit anywhere inside.
			if (ellipse.radiusX > 16f && ellipse.radiusY > 16f)
			{
				D2DEllipse inner = new D2DEllipse(ellipse.origin, ellipse.radiusX - 16f, ellipse.radiusY - 16f);
				if (OnMouseMoveEventArgs.IsInEllipse(ref ellipse, point.x, point.y, 8, 'þ', 155) && !OnMouseMoveEventArgs.IsInEllipse(ref inner, point.x, point.y, 8, 'Ĕ', 369))
				{
					return true;
				}
			}
			else if (OnMouseMoveEventArgs.IsInEllipse(ref ellipse, point.x, point.y, 8, 'đ', 372))
			{
				return true;
			}
			// Corner handles also count as hits, and they can sit outside the ellipse. The swap
			// changes startPoint and endPoint as a side effect.
			SwapPointsIfReversed(ref startPoint, ref endPoint);
			D2DPoint[] corners = new D2DPoint[]
			{
				new D2DPoint(startPoint.x, startPoint.y),
				new D2DPoint(endPoint.x, startPoint.y),
				new D2DPoint(startPoint.x, endPoint.y),
				new D2DPoint(endPoint.x, endPoint.y)
			};
			for (int i = 0; i < corners.Length; i++)
			{
				D2DPoint corner = corners[i];
				if (KagiParameters.IsNearPoint(ref corner, point.x, point.y, 8, 385, 472))
				{
					return true;
				}
			}
			return false;
		}

		public override void RefreshPosition()
		{
			// A new shape starts with both corners at the mouse and the BottomRight handle
			// pressed, so the following moves drag it open; it is selected only when editable.
			selected = editable;
			dragHandle = ToolState.BottomRight;
			dragInfo.owner = ChannelState.Pressed;
			if (chart == null)
			{
				return;
			}
			lastX = chart.GetMouseX();
			dragInfo.scale = chart.GetMouseY();
			SeriesInfo.SetPoint(ref startPoint, lastX, dragInfo.scale, 913, 'Ϯ');
			endPoint.SetXY(lastX, dragInfo.scale);
		}

		protected override void Draw(D2DGraphics graphics)
		{
			if (graphics == null || chartCache == null || chart == null)
			{
				return;
			}
			// UpdatePoints runs before the hidden check, so a hidden shape still keeps its pixel
			// points in step with its values.
			if (SwapPointsIfReversed(ref startPoint, ref endPoint))
			{
				switch (dragHandle)
				{
				case ToolState.TopLeft:
					dragHandle = ToolState.TopRight;
					break;
				case ToolState.TopRight:
					dragHandle = ToolState.TopLeft;
					break;
				case ToolState.BottomLeft:
					dragHandle = ToolState.BottomRight;
					break;
				case ToolState.BottomRight:
					dragHandle = ToolState.BottomLeft;
					break;
				}
			}
			UpdatePoints();
			if (hidden)
			{
				return;
			}
			// startPoint is forced to the top-left and endPoint to the bottom-right before the
			// bounds are built from them.
			if (startPoint.x > endPoint.x)
			{
				float swapX = startPoint.x;
				startPoint.x = endPoint.x;
				endPoint.x = swapX;
			}
			if (startPoint.y > endPoint.y)
			{
				float swapY = startPoint.y;
				startPoint.y = endPoint.y;
				endPoint.y = swapY;
			}
			float width = GetWidth();
			float height = GetHeight();
			bounds = new D2DRect(OnChangeTooltipArgs.Min(startPoint.x, endPoint.x, 890, 'ͳ'), OnChangeTooltipArgs.Min(startPoint.y, endPoint.y, 34, '+'), width, height);
			ellipse = new D2DEllipse(bounds.left + ChartState.MeasureRectScale(ref bounds, 'ϥ', 947) / 2f, bounds.top + ChartState.MeasureRectScale(ref bounds, 'Ɨ', 450) / 2f, ChartState.MeasureRectScale(ref bounds, '`', 54) / 2f, ChartState.MeasureRectScale(ref bounds, 'Ϗ', 922) / 2f);
			// fsOpaque fills the ellipse; any other fill style draws only the outline with
			// lineWidth and lineStyle.
			if (fillStyle == FillStyle.fsOpaque)
			{
				KagiParameters.FillEllipse<D2DGraphics>(graphics, ellipse, color, 'ƥ', 'ǎ');
			}
			else
			{
				RenkoParameters.DrawEllipse<D2DGraphics>(graphics, ellipse, color, lineWidth, NumberChecks.ToDashStyle(lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 707, 731);
			}
			if (!selected)
			{
				return;
			}
			// The four corners of the bounds become the selection handles that OnMouseDown tests.
			D2DPoint[] handles = new D2DPoint[]
			{
				startPoint,
				endPoint,
				new D2DPoint(startPoint.x, endPoint.y),
				new D2DPoint(endPoint.x, startPoint.y)
			};
			chart.DrawSelectionHandles(graphics, handles, color, lineWidth);
		}
	}
}
