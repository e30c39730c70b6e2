/*
 * Draws and edits a Fibonacci fan: a trend line between two anchor points, plus three rays from
 * the leftmost anchor to the price-axis edge whose slopes are 0.382, 0.5 and 0.618 of the trend
 * line's slope. Mouse down hit-tests the lines and picks a drag stage; mouse move shifts the
 * anchors and re-derives their bar index and price; mouse up ends the drag and raises the moved
 * event. The drag stage, last mouse position, dragTarget and isSelected are shared across these
 * handlers. Hit testing uses the ray endpoints stored by the most recent render, so it follows the
 * last drawn geometry.
 */
using StockChartDX;
using unvell.D2DLib;

namespace ChartRendering
{
	internal sealed class FibonacciFanDrawing : DrawingObject3
	{
		static FibonacciFanDrawing()
		{
			// Index 0, 1 and 2 feed the 382, 500 and 618 rays in DrawFan, so this order must match
			// those lines.
			FibonacciFanDrawing.FanRatios = new double[]
			{
				0.382,
				0.5,
				0.618
			};
		}

		/// <summary>
		/// chartControl stays null when renderer is null, and then most handlers and rendering
		/// return early.
		/// </summary>
		public FibonacciFanDrawing(D2DColor color, string name, ChartBackgroundRenderer renderer) : base(color, renderer)
		{
			this.InitializeDrawing();
			this.fanState.State = DrawingStage.None;
			this.dragTarget = DragTarget.None;
			this.fanState.LastX = 0f;
			this.fanState.LastY = 0f;
			base.objectType = ObjectType.otFibonacciFan;
			this.renderer = renderer;
			this.chartControl = ((renderer != null) ? renderer.Chart : null);
			base.lineColor = color;
			this.IsHidden = false;
			this.objectName = name;
		}

		protected override void ApplySelection(bool selected)
		{
			base.ApplySelection(selected);
		}

		/// <summary>
		/// Clears the last mouse position, ends any chart drag, releases capture, requests a redraw
		/// and deselects the fan.
		/// </summary>
		public override void ResetDrawing()
		{
			this.fanState.LastX = 0f;
			this.fanState.LastY = 0f;
			if (this.chartControl != null)
			{
				this.chartControl.IsDraggingObject = false;
				this.chartControl.ReleaseMouseCapture();
				this.chartControl.NeedsRedraw = true;
			}
			this.isSelected = false;
			this.ResetHandles();
			this.IsHidden = false;
		}

		/// <summary>
		/// Raises the completion event only while the fan is selected, and returns silently without
		/// a chart.
		/// </summary>
		public override void CommitDrawing(D2DPoint point)
		{
			if (this.isSelected)
			{
				StockChartControl chart = this.chartControl;
				if (chart == null)
				{
					return;
				}
				chart.RaiseDrawingComplete(base.objectType, this.objectName);
			}
		}

		/// <summary>
		/// A hit on any fan line starts a drag whose stage depends on the point clicked; a miss
		/// deselects the fan.
		/// </summary>
		public override void HandleMouseDown(D2DPoint point)
		{
			if (this.chartControl == null)
			{
				return;
			}
			if (this.IsHidden)
			{
				return;
			}
			if (this.IsOnFanLine(point))
			{
				bool startDrag = true;
				if (this.autoSelect)
				{
					this.chartControl.ClearObjectSelection();
					// With autoSelect the chart selection is cleared first, so the drag starts
					// only if no object remains selected or this fan still is.
					startDrag = (this.chartControl.GetSelectedObjectCount() == 0 || this.isSelected);
				}
				if (startDrag)
				{
					this.chartControl.IsDraggingObject = true;
					this.chartControl.ReleaseMouseCapture();
					// The reference position is recorded only when no drag is active, so an
					// ongoing drag keeps its own reference point.
					if (this.dragTarget != DragTarget.Active)
					{
						this.fanState.LastX = point.x;
						this.fanState.LastY = point.y;
					}
					// The start anchor is tested first, so a click that passes both tests moves
					// the start anchor.
					if (ChartFontSerializationSupport.IsNearPoint(ref this.startPoint, point.x, point.y, 15, 506, 'Ƒ'))
					{
						this.fanState.State = DrawingStage.MovingStart;
					}
					else if (ChartFontSerializationSupport.IsNearPoint(ref this.endPoint, point.x, point.y, 15, 93, '6'))
					{
						this.fanState.State = DrawingStage.MovingEnd;
					}
					else
					{
						// A click on a line away from both anchors moves the whole fan.
						this.fanState.State = DrawingStage.MovingAll;
					}
					this.chartControl.ClearObjectSelection();
					this.isSelected = true;
					this.dragTarget = DragTarget.Active;
					this.chartControl.RequestRedraw(RedrawMode.Overlay, true);
					return;
				}
			}
			// Miss path: deselect and mark the renderer dirty, and release capture and redraw the
			// overlay only if the fan was selected before.
			bool wasSelected = this.isSelected;
			this.isSelected = false;
			this.renderer.MarkDirty();
			if (wasSelected)
			{
				this.chartControl.ReleaseMouseCapture();
				this.dragTarget = DragTarget.Active;
				this.chartControl.RequestRedraw(RedrawMode.Overlay, true);
			}
		}

		/// <summary>
		/// Acts only while the fan is selected and dragTarget is Active, and ignores moves whose
		/// delta from the last position is zero in both axes.
		/// </summary>
		public override void HandleMouseMove(D2DPoint point)
		{
			if (this.chartControl == null)
			{
				return;
			}
			if (this.renderer == null)
			{
				return;
			}
			if (!this.isSelected)
			{
				return;
			}
			if (this.dragTarget != DragTarget.Active)
			{
				return;
			}
			float dx = point.x - this.fanState.LastX;
			float dy = point.y - this.fanState.LastY;
			if (TradesAndVolumesDisplayItemExtensions.Abs(dx, 703, 691) <= float.Epsilon && TradesAndVolumesDisplayItemExtensions.Abs(dy, 668, 656) <= float.Epsilon)
			{
				return;
			}
			switch (this.fanState.State)
			{
			case DrawingStage.MovingAll:
				// Both pixel anchors shift by the same delta, and their bar indexes are re-derived
				// from the new x values.
				this.startPoint = AssemblyResolver.OffsetPoint(this.startPoint, dx, dy, 818, 892);
				this.endPoint = AssemblyResolver.OffsetPoint(this.endPoint, dx, dy, 369, 319);
				this.startValue.X = this.chartControl.PixelToBarIndex(this.startPoint.x);
				this.endValue.X = this.chartControl.PixelToBarIndex(this.endPoint.x);
				// Without a valid start price both prices are converted from pixels. Otherwise
				// only the start price is converted and snapped, and the end moves by the same
				// price change, keeping the anchors' price gap: start 100 snapping to 102 moves
				// end 110 to 112.
				if (DoubleUtil.IsInvalid(this.startValue.Y))
				{
					this.startValue.Y = this.renderer.PixelToPrice(this.startPoint.y);
					this.endValue.Y = this.renderer.PixelToPrice(this.endPoint.y);
					this.SnapToBar(ref this.startValue);
				}
				else
				{
					double previousY = this.startValue.Y;
					this.startValue.Y = this.renderer.PixelToPrice(this.startPoint.y);
					this.SnapToBar(ref this.startValue);
					this.endValue.Y += this.startValue.Y - previousY;
				}
				break;
			case DrawingStage.MovingStart:
				// Dragging one anchor puts it at the cursor instead of applying the delta.
				if (TradesAndVolumesDisplayItemExtensions.Abs(this.startPoint.x - point.x, 299, 295) > float.Epsilon || TradesAndVolumesDisplayItemExtensions.Abs(this.startPoint.y - point.y, 400, 412) > float.Epsilon)
				{
					this.startPoint = point;
					this.startValue.X = this.chartControl.PixelToBarIndex(this.startPoint.x);
					this.startValue.Y = this.renderer.PixelToPrice(this.startPoint.y);
					this.SnapToBar(ref this.startValue);
					this.chartControl.Update();
				}
				break;
			case DrawingStage.MovingEnd:
				if (TradesAndVolumesDisplayItemExtensions.Abs(this.endPoint.x - point.x, 643, 655) > float.Epsilon || TradesAndVolumesDisplayItemExtensions.Abs(this.endPoint.y - point.y, 86, 90) > float.Epsilon)
				{
					this.endPoint = point;
					this.endValue.X = this.chartControl.PixelToBarIndex(this.endPoint.x);
					this.endValue.Y = this.renderer.PixelToPrice(this.endPoint.y);
					this.SnapToBar(ref this.endValue);
					this.chartControl.Update();
				}
				break;
			}
			// Stored so the next delta is measured from this move.
			this.fanState.LastX = point.x;
			this.fanState.LastY = point.y;
			this.chartControl.Update();
		}

		public override void HandleMouseUp(D2DPoint point)
		{
			if (this.chartControl == null)
			{
				return;
			}
			if (this.IsHidden)
			{
				return;
			}
			DrawingStage previousState = this.fanState.State;
			this.fanState.State = DrawingStage.None;
			// Computed before IsDraggingObject is cleared, so a finished drag keeps the fan
			// selected even when the pointer ends off every line.
			bool keepSelected = this.IsOnFanLine(point) || this.chartControl.IsDraggingObject;
			if (this.isSelected)
			{
				this.chartControl.IsDraggingObject = false;
				this.fanState.State = DrawingStage.None;
				this.ResetHandles();
				// Bounds are recomputed only when the anchor values changed.
				if (this.HasPointsChanged(ref this.startValue, ref this.endValue))
				{
					this.UpdateBounds();
				}
				this.isSelected = keepSelected;
				this.chartControl.ClearObjectSelection();
				this.isSelected = keepSelected;
				this.chartControl.NeedsRedraw = true;
				// The moved event fires only if a drag stage was active at release.
				if (previousState != DrawingStage.None)
				{
					this.chartControl.RaiseDrawingMoved(this.objectName, base.objectType);
				}
				this.chartControl.ReleaseMouseCapture();
			}
			// Idle makes HandleMouseMove ignore moves until the next mouse down.
			this.dragTarget = DragTarget.Idle;
			this.chartControl.RequestRedraw(RedrawMode.Overlay, false);
		}

		/// <summary>
		/// Puts the fan into an end-anchor drag from the current mouse position, rounded to whole
		/// pixels, so later moves place the end anchor; selection follows autoSelect.
		/// </summary>
		public override void UpdateState()
		{
			this.isSelected = this.autoSelect;
			this.fanState.State = DrawingStage.MovingEnd;
			this.dragTarget = DragTarget.Active;
			this.fanState.LastX = (float)((int)OnPaintEventArgs.Round(this.chartControl.GetMouseX(), 657, 696));
			this.fanState.LastY = (float)((int)OnPaintEventArgs.Round(this.chartControl.GetMouseY(), 646, 687));
			this.SnapToBar(ref this.startValue);
		}

		/// <summary>
		/// Tests the trend line and then each ray, using the ray endpoints stored by the most
		/// recent DrawFan.
		/// </summary>
		public override bool IsOnFanLine(D2DPoint point)
		{
			// Clicks more than 8 pixels left of the leftmost anchor never hit, because every fan line
			// starts at or right of that point.
			if (point.x < System.Math.Min(this.startPoint.x, this.endPoint.x) - 8f)
			{
				return false;
			}
			if (DrawingObject3.IsNearLine(ref this.startPoint, ref this.endPoint, point))
			{
				return true;
			}
			if (DrawingObject3.IsNearLine(ref this.level382Start, ref this.fanState.Level382End, point))
			{
				return true;
			}
			if (DrawingObject3.IsNearLine(ref this.fanState.Level500Start, ref this.level500End, point))
			{
				return true;
			}
			return DrawingObject3.IsNearLine(ref this.level618Start, ref this.level618End, point);
		}

		/// <summary>
		/// Returns without drawing on null graphics, empty bounds or equal anchor x values, since a
		/// zero x difference would make the slope divide by zero.
		/// </summary>
		private void DrawFan(D2DGraphics g, D2DRect bounds)
		{
			if (g == null)
			{
				return;
			}
			if (OnEndPanelResizeEventArgs.IsEmptyRect(ref bounds, 897, '·'))
			{
				return;
			}
			if (TradesAndVolumesDisplayItemExtensions.Abs(this.startPoint.x - this.endPoint.x, 333, 321) < float.Epsilon)
			{
				return;
			}
			D2DPoint left = new D2DPoint(this.startPoint.x, this.startPoint.y);
			D2DPoint right = new D2DPoint(this.endPoint.x, this.endPoint.y);
			// Swapping makes the rays always start at the leftmost anchor whatever order the
			// anchors were placed in.
			if (left.x > right.x)
			{
				D2DPoint temp = left;
				left = right;
				right = temp;
			}
			// The rays run to the right edge of the plot area, the chart's right edge minus the
			// price axis width.
			int edgeX = this.chartControl.ChartRight - this.chartControl.PriceAxisWidth;
			double slope = (double)(right.y - left.y) / (double)(right.x - left.x);
			LineDrawer.DrawLine<D2DGraphics>(g, left.x, left.y, right.x, right.y, base.lineColor, base.lineWidth, DoubleUtil.ToDashStyle(base.lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 753, 705);
			// Each ray scales the trend slope by its ratio over the distance to edgeX: with left
			// (100,200), right (200,100) and edgeX 500 the slope is -1, so y382 = -1 × 0.382 × 400
			// + 200 = 47.2.
			float y382 = (float)(slope * FibonacciFanDrawing.FanRatios[0] * (double)(edgeX - left.x) + (double)left.y);
			float y500 = (float)(slope * FibonacciFanDrawing.FanRatios[1] * (double)(edgeX - left.x) + (double)left.y);
			float y618 = (float)(slope * FibonacciFanDrawing.FanRatios[2] * (double)(edgeX - left.x) + (double)left.y);
			LineDrawer.DrawLine<D2DGraphics>(g, left.x, left.y, edgeX, y382, base.lineColor, base.lineWidth, DoubleUtil.ToDashStyle(base.lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 727, 743);
			LineDrawer.DrawLine<D2DGraphics>(g, left.x, left.y, edgeX, y500, base.lineColor, base.lineWidth, DoubleUtil.ToDashStyle(base.lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 200, 248);
			LineDrawer.DrawLine<D2DGraphics>(g, left.x, left.y, edgeX, y618, base.lineColor, base.lineWidth, DoubleUtil.ToDashStyle(base.lineStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 841, 889);
			// Endpoints are kept for IsOnFanLine, so hit testing matches what was drawn.
			this.level382Start = new D2DPoint(left.x, left.y);
			this.fanState.Level382End = new D2DPoint((float)edgeX, y382);
			this.fanState.Level500Start = new D2DPoint(left.x, left.y);
			this.level500End = new D2DPoint((float)edgeX, y500);
			this.level618Start = new D2DPoint(left.x, left.y);
			this.level618End = new D2DPoint((float)edgeX, y618);
		}

		/// <summary>
		/// Refreshes the anchors and bounds, builds the rectangle that DrawFan checks for
		/// emptiness, draws the fan and, when selected, handles at both anchors.
		/// </summary>
		protected override void OnRender(D2DGraphics g)
		{
			if (g == null)
			{
				return;
			}
			if (this.renderer == null)
			{
				return;
			}
			if (this.chartControl == null)
			{
				return;
			}
			if (this.IsHidden)
			{
				return;
			}
			DrawingObject3.RefreshPoints(ref this.startPoint, ref this.endPoint);
			this.UpdateBounds();
			float width = (float)this.GetWidth();
			float height = (float)this.GetHeight();
			this.outerRect = new D2DRect(this.startPoint.x, this.startPoint.y, width, height);
			this.innerRect = new D2DRect(this.startPoint.x + 5f, this.startPoint.y + 5f, width - 10f, height - 10f);
			this.DrawFan(g, this.outerRect);
			if (this.isSelected)
			{
				D2DPoint[] handles = new D2DPoint[]
				{
					this.startPoint,
					this.endPoint
				};
				this.chartControl.DrawSelectionHandles(g, handles, base.lineColor, base.lineWidth);
			}
		}

		/// <summary>
		/// Filled once by the static constructor.
		/// </summary>
		private static readonly double[] FanRatios;

		/// <summary>
		/// Ray endpoints written by DrawFan and read by IsOnFanLine; the other two ray endpoints
		/// are held in fanState.
		/// </summary>
		private D2DPoint level382Start;

		private D2DPoint level618Start;

		private D2DPoint level500End;

		private D2DPoint level618End;

		/// <summary>
		/// Active while mouse moves may change the anchors; set to Idle on mouse up.
		/// </summary>
		private DragTarget dragTarget = DragTarget.Idle;

		/// <summary>
		/// Holds the drag stage, the last mouse position and two ray endpoints shared by the mouse
		/// handlers, DrawFan and IsOnFanLine.
		/// </summary>
		private VolumeByPriceParameters.BarColoringEnumExtensions.FibonacciFanParameters fanState = new VolumeByPriceParameters.BarColoringEnumExtensions.FibonacciFanParameters();
	}
}
