/*
 * Implements an interactive rectangle drawing object on a Direct2D stock chart, kept as two
 * diagram points (DiagramP1, DiagramP2) in pixels and two value points (ValueP1, ValueP2) in bar
 * index and price. OnUpdateAnchor starts a new rectangle at the mouse, and OnMouseDrag then grows
 * or moves it. OnMouseMove picks which corner handle, or the whole body, a drag will move.
 * OnMouseDown ends the edit and reports the change. The fields activeHandle, dragState and lastY
 * carry the edit state between these calls, and HitTest and OnDraw renormalize the points before
 * use.
 */
using System;
using System.ComponentModel;
using unvell.D2DLib;

namespace App.Charting {
	internal sealed class RectangleTool : ChartObjectBase {
		/// <summary>
		/// The corner being resized, Moving for a body drag, or NoEditMode when idle; OnMouseDrag
		/// reads it to choose how the points change.
		/// </summary>
		private ToolState activeHandle;

		/// <summary>
		/// Pointer Y at the last applied drag step, paired with dragState.scale as the X;
		/// OnMouseDrag subtracts both to get the step deltas.
		/// </summary>
		private float lastY;

		/// <summary>
		/// scale holds the last pointer X, and owner is a phase flag: MouseDown while a drag is
		/// live, MouseMoveWhenEdit otherwise.
		/// </summary>
		private BinaryIOExtensions.ScaleSettings dragState = new BinaryIOExtensions.ScaleSettings();

		public RectangleTool(D2DColor color, string name, ChartCache chartPanel) : base(color, chartPanel) {
			this.InitializeObject();
			this.ObjectType = StockChartDX.ObjectType.otRectangle;
			this.ChartPanel = chartPanel;
			this.Chart = chartPanel.Chart;
			this.InternalColor = color;
			this.ItemHidden = false;
			// Starts idle, not dragging, with zeroed anchors, so the first drag needs OnMouseMove
			// or OnUpdateAnchor to set the handle and anchors.
			this.activeHandle = ToolState.NoEditMode;
			this.dragState.owner = ChannelState.MouseMoveWhenEdit;
			this.dragState.scale = 0f;
			this.lastY = 0f;
			this.MethodName = name;
		}

		protected override void OnSelectedChanged(bool blockOnChart) {
			base.OnSelectedChanged(blockOnChart);
		}

		public override void OnFinish() {
			// Clears the drag anchors and releases the chart's capture and cursor, so the next
			// edit starts from the current pointer.
			this.dragState.scale = 0f;
			this.lastY = 0f;
			if (this.Chart != null) {
				this.Chart.MouseCaptured = false;
				this.Chart.EndObjectDrawing();
				this.Chart.CursorVisible = true;
			}
			this.ItemSelected = false;
			this.EndEditing();
			this.ItemHidden = false;
		}

		public override void OnMouseUp(D2DPoint downPoint) {
			if (!this.ItemSelected)
				return;
			StockChartDX.StockChartControl stockChartControl;
			if ((stockChartControl = this.Chart) == null)
				return;
			// Reports selection only while the tool is selected and attached to a chart.
			stockChartControl.NotifyObjectSelected(this.ObjectType, this.MethodName);
		}

		public override void OnMouseMove(D2DPoint chartPoint) {
			if (this.Chart == null || this.ChartPanel == null)
				return;
			if (this.ItemHidden)
				return;
			if (this.HitTest(chartPoint) && this.ItemEditing) {
				this.Chart.ClearSelection();
				this.Chart.GetEditState();
				if (this.ItemSelected) {
					this.Chart.MouseCaptured = true;
					// Anchors are only reset when no drag is live, so repeated moves during a drag
					// do not lose the running delta.
					if (this.dragState.owner != ChannelState.MouseDown) {
						this.dragState.scale = chartPoint.x;
						this.lastY = chartPoint.y;
					}
					D2DPoint topLeft = new D2DPoint(
						StockChartDX.OnChangeTooltipArgs.Min(this.DiagramP1.x, this.DiagramP2.x, 823, '̾'),
						StockChartDX.OnChangeTooltipArgs.Min(this.DiagramP1.y, this.DiagramP2.y, 361, 'Š'));
					D2DPoint topRight = new D2DPoint(
						StockChartDX.DrawingObject.Max(this.DiagramP1.x, this.DiagramP2.x, 779, 781),
						StockChartDX.OnChangeTooltipArgs.Min(this.DiagramP1.y, this.DiagramP2.y, 476, 'Ǖ'));
					D2DPoint bottomLeft = new D2DPoint(
						StockChartDX.OnChangeTooltipArgs.Min(this.DiagramP1.x, this.DiagramP2.x, 571, 'Ȳ'),
						StockChartDX.DrawingObject.Max(this.DiagramP1.y, this.DiagramP2.y, 800, 806));
					D2DPoint bottomRight = new D2DPoint(
						StockChartDX.DrawingObject.Max(this.DiagramP1.x, this.DiagramP2.x, 578, 580),
						StockChartDX.DrawingObject.Max(this.DiagramP1.y, this.DiagramP2.y, 925, 923));
					// Corners are tested in a fixed order with the same tolerance 8, so where
					// corners overlap (a tiny rectangle), TopLeft wins. A hit anywhere else inside
					// makes the drag move the whole rectangle.
					if (StockChartDX.KagiParameters.IsPointNear(ref topLeft, chartPoint.x, chartPoint.y, 8, 819, 874))
						this.activeHandle = ToolState.TopLeft;
					else if (StockChartDX.KagiParameters.IsPointNear(ref topRight, chartPoint.x, chartPoint.y, 8, 697, 736))
						this.activeHandle = ToolState.TopRight;
					else if (StockChartDX.KagiParameters.IsPointNear(ref bottomLeft, chartPoint.x, chartPoint.y, 8, 827, 866))
						this.activeHandle = ToolState.BottomLeft;
					else if (StockChartDX.KagiParameters.IsPointNear(ref bottomRight, chartPoint.x, chartPoint.y, 8, 222, 135))
						this.activeHandle = ToolState.BottomRight;
					else
						this.activeHandle = ToolState.Moving;
					this.Chart.ClearSelection();
					this.ItemSelected = true;
					// Marks the drag as live, which also lets OnMouseDrag mirror the handle after
					// normalization.
					this.dragState.owner = ChannelState.MouseDown;
					this.Chart.SignalEvent(ChartEvent.ObjectEditing, true);
					return;
				}
			}
			// The pointer is off the rectangle, or the tool cannot take the move, so the tool is
			// deselected. Object drawing is ended only if the tool was selected before.
			bool wasSelected = this.ItemSelected;
			this.ItemSelected = false;
			this.ChartPanel.InvalidateRender();
			if (wasSelected)
				this.Chart.EndObjectDrawing();
			this.dragState.owner = ChannelState.MouseMoveWhenEdit;
			this.Chart.SignalEvent(ChartEvent.ObjectEditing, false);
		}

		public override void OnMouseDrag(D2DPoint chartPoint) {
			if (this.Chart == null || this.ChartPanel == null)
				return;
			if (!this.ItemSelected)
				return;
			// When NormalizePoints reports true during a live drag, the handle is mirrored left to
			// right (TopLeft↔TopRight, BottomLeft↔BottomRight) and keeps its top or bottom half.
			// Moving and NoEditMode are unchanged.
			if (this.dragState.owner == ChannelState.MouseDown && NormalizePoints(ref this.DiagramP1, ref this.DiagramP2)) {
				switch (this.activeHandle) {
					case ToolState.TopLeft:
						this.activeHandle = ToolState.TopRight;
						break;
					case ToolState.TopRight:
						this.activeHandle = ToolState.TopLeft;
						break;
					case ToolState.BottomLeft:
						this.activeHandle = ToolState.BottomRight;
						break;
					case ToolState.BottomRight:
						this.activeHandle = ToolState.BottomLeft;
						break;
				}
			}
			float deltaX = chartPoint.x - this.dragState.scale;
			float deltaY = chartPoint.y - this.lastY;
			// If neither delta clears float.Epsilon, the method returns before the anchors are
			// stored, so tiny moves add up against the old anchor instead of being dropped.
			if (!(StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.Abs(deltaX, '¶', '±') > float.Epsilon)
				&& !(StockChartDX.PriceStyles.Settings.CandlesFootprintImbalanceAborptionParameters.Abs(deltaY, '&', '!') > float.Epsilon))
				return;
			switch (this.activeHandle) {
				case ToolState.Moving:
					// Both pixel points shift by the same delta, so the size on screen is kept.
					StockChartDX.DrawingObjectSerializationSupport.OffsetPoint(ref this.DiagramP1, deltaX, deltaY, 'Ǐ', 'Ǵ');
					StockChartDX.DrawingObjectSerializationSupport.OffsetPoint(ref this.DiagramP2, deltaX, deltaY, 'ż', 'Ň');
					this.ValueP1.X = this.Chart.PixelToIndex(this.DiagramP1.x);
					this.ValueP2.X = this.Chart.PixelToIndex(this.DiagramP2.x);
					// When ValueP1.Y is invalid, both prices are taken again from pixels.
					// Otherwise only P1 is converted and P2 shifts by the same price change,
					// keeping the value height. Example: previousY 100, new ValueP1.Y 105,
					// ValueP2.Y 120 becomes 125.
					if (NumberChecks.IsInvalid(this.ValueP1.Y)) {
						this.ValueP1.Y = this.ChartPanel.PixelToValue(this.DiagramP1.y);
						this.ValueP2.Y = this.ChartPanel.PixelToValue(this.DiagramP2.y);
					} else {
						double previousY = this.ValueP1.Y;
						this.ValueP1.Y = this.ChartPanel.PixelToValue(this.DiagramP1.y);
						this.ValueP2.Y = this.ValueP2.Y + (this.ValueP1.Y - previousY);
					}
					break;
				case ToolState.TopLeft:
				case ToolState.TopRight:
				case ToolState.BottomLeft:
				case ToolState.BottomRight: {
					bool leftEdge = this.activeHandle == ToolState.TopLeft || this.activeHandle == ToolState.BottomLeft;
					bool topEdge = this.activeHandle == ToolState.TopLeft || this.activeHandle == ToolState.TopRight;
					// Moves whichever stored point is currently on the handle's side. For a left
					// handle with P1.x 10 and P2.x 50, deltaX 5 makes P1.x 15. On equal x, P2
					// moves for every handle.
					if (leftEdge ? this.DiagramP1.x < this.DiagramP2.x : this.DiagramP1.x > this.DiagramP2.x) {
						this.DiagramP1.x = this.DiagramP1.x + deltaX;
						this.ValueP1.X = this.Chart.PixelToIndex(this.DiagramP1.x);
					} else {
						this.DiagramP2.x = this.DiagramP2.x + deltaX;
						this.ValueP2.X = this.Chart.PixelToIndex(this.DiagramP2.x);
					}
					// Same choice vertically; the smaller y counts as the top, as in HitTest.
					// After OnUpdateAnchor both points are equal, so a BottomRight drag moves P2
					// and stretches the new rectangle from the anchor.
					if (topEdge ? this.DiagramP1.y < this.DiagramP2.y : this.DiagramP1.y > this.DiagramP2.y) {
						this.DiagramP1.y = this.DiagramP1.y + deltaY;
						this.ValueP1.Y = this.ChartPanel.PixelToValue(this.DiagramP1.y);
					} else {
						this.DiagramP2.y = this.DiagramP2.y + deltaY;
						this.ValueP2.Y = this.ChartPanel.PixelToValue(this.DiagramP2.y);
					}
					break;
				}
			}
			// Stores the pointer only after a real step, so the next delta is measured from here.
			this.dragState.scale = chartPoint.x;
			this.lastY = chartPoint.y;
			this.Chart.Update();
		}

		public override void OnMouseDown(D2DPoint chartPoint) {
			if (this.Chart == null || this.ChartPanel == null)
				return;
			if (this.ItemHidden)
				return;
			// Kept so the change notice below fires only if an edit was active when the click
			// arrived.
			ToolState previousHandle = this.activeHandle;
			this.activeHandle = ToolState.NoEditMode;
			// Computed before selection is cleared, so the click keeps the tool selected if it
			// lands on it or the chart holds capture.
			bool keepSelected = this.HitTest(chartPoint) || this.Chart.MouseCaptured;
			if (this.ItemSelected) {
				this.Chart.MouseCaptured = false;
				this.activeHandle = ToolState.NoEditMode;
				// A rectangle whose two points are equal, such as one placed by a click without a
				// drag, gets P2 offset by 20 and 10 so it has a size.
				if (ValuePanelItem.ArePointsEqual(this.DiagramP1, this.DiagramP2, 865, 797))
					StockChartDX.DrawingObjectSerializationSupport.OffsetPoint(ref this.DiagramP2, 20f, 10f, '\u0087', '¼');
				this.EndEditing();
				this.Chart.ClearSelection();
			}
			this.ItemSelected = keepSelected;
			this.Chart.CursorVisible = true;
			if (previousHandle != ToolState.NoEditMode)
				this.Chart.NotifyObjectChanged(this.MethodName, this.ObjectType);
			this.Chart.EndObjectDrawing();
			this.dragState.owner = ChannelState.MouseMoveWhenEdit;
			this.Chart.SignalEvent(ChartEvent.ObjectEditing, false);
		}

		public override void OnUpdateAnchor() {
			// Opens a new rectangle: selection follows the editing flag, and the BottomRight
			// handle with a live drag lets the next OnMouseDrag move P2.
			this.ItemSelected = this.ItemEditing;
			this.activeHandle = ToolState.BottomRight;
			this.dragState.owner = ChannelState.MouseDown;
			if (this.Chart == null)
				return;
			// Both points are set to the current mouse position, giving a zero-size rectangle
			// until the drag stretches it.
			this.dragState.scale = this.Chart.GetMouseX();
			this.lastY = this.Chart.GetMouseY();
			StockChartDX.SeriesInfo.SetPoint(ref this.DiagramP1, this.dragState.scale, this.lastY, 880, '̏');
			this.DiagramP2.SetXY(this.dragState.scale, this.lastY);
		}

		/// <summary>
		/// The four corners and the interior count as hits. This call also normalizes the stored
		/// points.
		/// </summary>
		public override bool HitTest(D2DPoint point) {
			// Normalizing here changes the stored points as a side effect of a test.
			NormalizePoints(ref this.DiagramP1, ref this.DiagramP2);
			float top = StockChartDX.OnChangeTooltipArgs.Min(this.DiagramP1.y, this.DiagramP2.y, 564, 'Ƚ');
			float bottom = StockChartDX.DrawingObject.Max(this.DiagramP1.y, this.DiagramP2.y, 511, 505);
			// Corner positions pair each point's x with the top and bottom values. Each corner
			// uses the same tolerance 8 as the handle pick in OnMouseMove.
			D2DPoint[] dpCursorPoints = new D2DPoint[4]
			{
				new D2DPoint(this.DiagramP1.x, top),
				new D2DPoint(this.DiagramP2.x, top),
				new D2DPoint(this.DiagramP1.x, bottom),
				new D2DPoint(this.DiagramP2.x, bottom)
			};
			for (int index = 0; index < dpCursorPoints.Length; index++)
			{
				var dpCursorPoint = dpCursorPoints[index];
				if (StockChartDX.KagiParameters.IsPointNear(ref dpCursorPoint, point.x, point.y, 8, 830, 871))
					return true;
			}
			// Edges are inclusive, so a point on the border counts as a hit even outside the
			// corner tolerance.
			if (point.x >= Math.Min(this.DiagramP1.x, this.DiagramP2.x) && point.x <= Math.Max(this.DiagramP1.x, this.DiagramP2.x) && point.y >= top && point.y <= bottom)
				return true;
			return false;
		}

		protected override void OnDraw(D2DGraphics g) {
			if (g == null || this.Chart == null || this.ChartPanel == null)
				return;
			if (this.ItemHidden)
				return;
			// Same left-to-right handle mirroring as OnMouseDrag, but done on every draw, not only
			// during a live drag.
			if (NormalizePoints(ref this.DiagramP1, ref this.DiagramP2)) {
				switch (this.activeHandle) {
					case ToolState.TopLeft:
						this.activeHandle = ToolState.TopRight;
						break;
					case ToolState.TopRight:
						this.activeHandle = ToolState.TopLeft;
						break;
					case ToolState.BottomLeft:
						this.activeHandle = ToolState.BottomRight;
						break;
					case ToolState.BottomRight:
						this.activeHandle = ToolState.BottomLeft;
						break;
				}
			}
			this.RecalculatePoints();
			float width = this.GetWidth();
			float height = this.GetHeight();
			// The shape is laid out from P1 as its origin with the computed width and height. The
			// region rectangle is inset by 5 on each side, so it is 10 smaller in each dimension.
			this.rectF = new D2DRect(this.DiagramP1.x, this.DiagramP1.y, width, height);
			this.regionRectF = new D2DRect(this.DiagramP1.x + 5f, this.DiagramP1.y + 5f, width - 10f, height - 10f);
			// Any FillStyle other than fsOpaque goes through FillRegion; opaque fills the body
			// directly in the tool's color.
			if (this.FillStyle != StockChartDX.FillStyle.fsOpaque)
				this.FillRegion(g, this.rectF);
			else
				HeikinAshiRenderer.FillRectangleBody<D2DGraphics>(g, this.rectF, this.InternalColor, 192, 153);
			if (!this.ItemSelected)
				return;
			// The handles are drawn at the two stored points and the two mixed corners, and only
			// while the tool is selected.
			D2DPoint[] handles = new D2DPoint[]
			{
				this.DiagramP1,
				this.DiagramP2,
				new D2DPoint(this.DiagramP1.x, this.DiagramP2.y),
				new D2DPoint(this.DiagramP2.x, this.DiagramP1.y)
			};
			this.Chart.DrawSelectionHandles(g, handles, this.InternalColor, this.LineWidth);
		}

		[System.Security.SecuritySafeCritical]
		static RectangleTool() {
			// The runtime runs this static constructor once, before the type is first used, so the
			// resolver is registered before any instance exists.
			TpoProfile.RegisterResourceResolver();
		}

		[System.Security.SecuritySafeCritical]
		internal static double CalculateLimit(double value, double limit, short key1, short key2) {
			// Branches on the XOR of the keys minus 3: 0 gives the minimum, 1 gives value raised
			// to limit, and any other result returns limit unchanged. Example: keys 1 and 2 give
			// 3, so Min is used.
			switch ((key1 ^ key2) - 3) {
				case 0:
					return Math.Min(value, limit);
				case 1:
					return Math.Pow(value, limit);
				default:
					return limit;
			}
		}

		[System.Security.SecuritySafeCritical]
		internal static void SetCancel<T0>(T0 args, bool cancel, short key1, int key2) where T0 : CancelEventArgs {
			// Cancel is written only when the keys' XOR equals 78; otherwise args is left
			// untouched.
			if ((key2 ^ key1) - 78 == 0)
				args.Cancel = cancel;
		}
	}
}
