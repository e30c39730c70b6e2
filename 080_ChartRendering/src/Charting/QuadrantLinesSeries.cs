using System;
using System.Collections.Generic;
using System.Data.Common;
using unvell.D2DLib;
using StockChartDX;
using StockChartDX.PriceStyles.Settings.Interfaces;
using DataFeed;

namespace Charting
{
	/// <summary>
	/// Quadrant lines object class. Inherits <see cref="T:Charting.DrawingObjectBase">Drawing Object base class</see>.
	/// </summary>
	internal sealed class QuadrantLinesSeries : DrawingObjectBase
	{
		#region Fields

		/// <summary>
		/// The five horizontal quadrant levels, from the highest to the lowest.
		/// </summary>
		private readonly System.Collections.Generic.List<LineSegment> segments;

		/// <summary>
		/// The last mouse Y position used while dragging.
		/// </summary>
		private float lastMouseY;

		/// <summary>
		/// Drag state: last mouse X position, dragged handle and selection state.
		/// </summary>
		private ICandleColorsParametersExtensions.PackedStyleState dragState;
		#endregion

		#region Implementation

		/// <summary>
		/// The Quadrant object class constructor. Inherits base object class.
		/// </summary>
		/// <param name="cfg">Color of the object.</param>
		/// <param name="id">Object key.</param>
		/// <param name="chart">Parent chart panel reference.</param>
		public QuadrantLinesSeries(unvell.D2DLib.D2DColor cfg, string id, ChartObjectStore chart) : base(cfg, chart)
		{
			// The five segments are created here and never added to or removed later; the draw and
			// hit-test code index them from 0 to 4.
			this.segments = new System.Collections.Generic.List<LineSegment>();
			int i;
			
			this.dragState.Primary = SelectionState.New;
			
			this.ResetDefaults();

			this.ObjectKind = StockChartDX.ObjectType.otQuadrantLines;
			for (i = 0; i != 5; i++)
			{
				this.segments.Add(new LineSegment(0.0, 0.0, 0.0, 0.0));
			}

			this.Scale = chart;
			this.Chart = (chart != null) ? chart.Chart : null;
			base.Color = cfg;
			this.IsHidden = false;
						
			this.dragState.Secondary = ArcsDragState.NONE;
			
			this.dragState.Primary = SelectionState.New;
			
			this.dragState.Weight = 0.0f;
			this.lastMouseY = 0.0f;
			this.Key = id;
		}

		/// <summary>
		/// Override <see cref="M:Charting.DrawingObjectBase.ClearState(System.Boolean)">method</see>, inherited from <see cref="T:Charting.DrawingObjectBase">Drawing Object base class</see>.
		/// </summary>
		/// <param name="state">Value passed to the base implementation.</param>
		protected override void ClearState(bool state)
		{
			base.ClearState(state);
		}
		
		/// <summary>
		/// Override <see cref="M:Charting.DrawingObjectBase.OnLoad">method</see>, inherited from <see cref="T:Charting.DrawingObjectBase">Drawing Object base class</see>.
		/// </summary>
		/// <remarks>Resets the drag state, deselects the object and converts its pixel points to values.</remarks>
		public override void OnLoad()
		{
			this.dragState.Weight = 0f;
			this.lastMouseY = 0f;
			if (this.Chart != null)
			{
				this.Chart.isDragging = false;
				this.Chart.InvalidateIfSet();
				this.Chart.needsRedraw = true;
			}
			this.HasChanged = false;
			// Converting pixels to values here rebuilds the anchor values from the current segment
			// positions as the object loads.
			this.ConvertPixelsToValues();
			this.IsHidden = false;
		}

		/// <summary>
		/// Override <see cref="M:Charting.DrawingObjectBase.OnStart(unvell.D2DLib.D2DPoint)">method</see>, inherited from <see cref="T:Charting.DrawingObjectBase">Drawing Object base class</see>.
		/// </summary>
		/// <param name="point">Point in control coordinates.</param>
		/// <remarks>Raises the item selected event of the chart when the object is selected.</remarks>
		public override void OnStart(D2DPoint point)
		{
			if (this.HasChanged)
			{
				StockChartControl chart = this.Chart;
				chart?.RaiseItemSelected(this.ObjectKind, this.Key);
			}
		}

		/// <summary>
		/// Override <see cref="M:Charting.DrawingObjectBase.OnMouseMove(unvell.D2DLib.D2DPoint)">method</see>, inherited from <see cref="T:Charting.DrawingObjectBase">Drawing Object base class</see>.
		/// </summary>
		/// <param name="point">Point in control coordinates where the left mouse button has been pressed.</param>
		/// <remarks>Selects the object and picks the handle under the cursor if the object is hit, otherwise deselects it.</remarks>
		public override void OnMouseMove(D2DPoint point)
		{
			if ((this.Chart == null) || (this.Scale == null))
				return;
			if (this.IsHidden)
				return;
			if (this.HitTest(point) && this.Selectable)
			{
				this.Chart.ResetDirtyFlags();
				// The object only grabs the mouse if no indicator entries are counted or it is
				// already selected.
				if ((this.Chart.CountIndicatorEntries() == 0) || this.HasChanged)
				{
					this.Chart.isDragging = true;
					this.Chart.InvalidateIfSet();
					// Handles are only picked at the start of a selection; while the object is
					// already in Modify state, the handle chosen earlier is kept.
					if (this.dragState.Primary != SelectionState.Modify)
					{
						this.dragState.Weight = point.x;
						this.lastMouseY = point.y;
						int last = this.segments.Count - 1;
						D2DPoint handle = this.segments[0].StartPoint();
						// The four tests run in order and each match overwrites the previous one,
						// so when handles overlap, as with a zero-height span, the last match
						// (bottom right) wins.
						if (StockChartDX.PriceStyleParameters.IsPointClicked(ref handle, point, 8, 108, 'v'))
						{
							this.dragState.Secondary = ArcsDragState.TopLeft;
						}
						handle = this.segments[0].EndPoint();
						if (StockChartDX.PriceStyleParameters.IsPointClicked(ref handle, point, 8, 499, 'ǩ'))
						{
							this.dragState.Secondary = ArcsDragState.TopRight;
						}
						handle = this.segments[last].StartPoint();
						if (StockChartDX.PriceStyleParameters.IsPointClicked(ref handle, point, 8, 754, '˨'))
						{
							this.dragState.Secondary = ArcsDragState.BottomLeft;
						}
						handle = this.segments[last].EndPoint();
						if (StockChartDX.PriceStyleParameters.IsPointClicked(ref handle, point, 8, 979, 'ω'))
						{
							this.dragState.Secondary = ArcsDragState.BottomRight;
						}
					}
					this.Chart.ResetDirtyFlags();
					this.HasChanged = true;
					this.dragState.Primary = SelectionState.Modify;
					this.Chart.ApplyToggle(RefreshKind.Update, true);
					return;
				}
			}
			// The earlier selection state is remembered so that the chart is only invalidated when
			// the object is actually being deselected.
			bool wasSelected = this.HasChanged;
			this.HasChanged = false;
			this.Scale.Invalidate();
			if (wasSelected)
			{
				this.Chart.InvalidateIfSet();
			}
			this.dragState.Primary = SelectionState.New;
			this.Chart.ApplyToggle(RefreshKind.Update, false);
		}

		/// <summary>
		/// Override <see cref="M:Charting.DrawingObjectBase.OnMouseDown(unvell.D2DLib.D2DPoint)">method</see>, inherited from <see cref="T:Charting.DrawingObjectBase">Drawing Object base class</see>.
		/// </summary>
		/// <param name="point">Point in control coordinates where the cursor is.</param>
		/// <remarks>Moves the dragged handle, or the whole object, by the cursor offset.</remarks>
		public override void OnMouseDown(D2DPoint point)
		{
			if ((this.Chart == null) || (this.Scale == null))
				return;
			if (!this.HasChanged)
				return;
			if (this.dragState.Primary != SelectionState.Modify)
				return;
			// NormalizePoints may exchange the anchors so that the start is on the left; the
			// dragged handle is then flipped so that it stays on the same side of the screen as
			// the cursor.
			if (NormalizePoints(ref this.StartPoint, ref this.EndPoint))
			{
				this.FlipHorizontalHandle();
			}
			float deltaX = point.x - this.dragState.Weight;
			float deltaY = point.y - this.lastMouseY;
			// A move with no offset on either axis is ignored, so the last mouse position is only
			// updated once the cursor has actually moved.
			if (!(ChartStateRecord.ComputeMagnitude(deltaX, 'Ģ', 'Ũ') > float.Epsilon) && !(ChartStateRecord.ComputeMagnitude(deltaY, 'ξ', 'ϴ') > float.Epsilon))
				return;
			switch (this.dragState.Secondary)
			{
				case ArcsDragState.TopLeft:
				case ArcsDragState.BottomLeft:
					// A left handle drags whichever anchor is currently leftmost, so the handle
					// still works if the anchors arrive in either order.
					if (this.StartPoint.x < this.EndPoint.x)
						this.MoveStartX(deltaX);
					else
						this.MoveEndX(deltaX);
					// Corner handles move both anchors vertically by the same amount, so the span
					// keeps its height and only its horizontal edge changes.
					this.StartPoint.y += deltaY;
					this.EndPoint.y += deltaY;
					this.UpdateVerticalValues();
					break;
				case ArcsDragState.TopRight:
				case ArcsDragState.BottomRight:
					if (this.StartPoint.x > this.EndPoint.x)
						this.MoveStartX(deltaX);
					else
						this.MoveEndX(deltaX);
					this.StartPoint.y += deltaY;
					this.EndPoint.y += deltaY;
					this.UpdateVerticalValues();
					break;
				// With no handle picked the whole figure is translated, and both periods are
				// recomputed from the new pixel positions.
				default:
					StockChartDX.OnPanelsIndexesChangedArgs.OffsetPoint(ref this.StartPoint, deltaX, deltaY, 489, 'Ɵ');
					StockChartDX.OnPanelsIndexesChangedArgs.OffsetPoint(ref this.EndPoint, deltaX, deltaY, 734, 'ʨ');
					this.StartValue.X = this.Chart.PeriodAtPixel(this.StartPoint.x);
					this.EndValue.X = this.Chart.PeriodAtPixel(this.EndPoint.x);
					this.UpdateVerticalValues();
					break;
			}
			// The reference position advances after each move, so every call applies only the
			// offset since the previous call and offsets do not add up.
			this.dragState.Weight = point.x;
			this.lastMouseY = point.y;
			this.Chart.Update();
		}

		/// <summary>
		/// Override <see cref="M:Charting.DrawingObjectBase.OnMouseUp(unvell.D2DLib.D2DPoint)">mouse button released handler</see>, inherited from <see cref="T:Charting.DrawingObjectBase">Drawing Object base class</see>.
		/// </summary>
		/// <param name="point">Point in control coordinates where the mouse button has been released.</param>
		public override void OnMouseUp(D2DPoint point)
		{
			if ((this.Chart == null) || (this.Scale == null))
				return;
			if (this.IsHidden)
				return;
			// The handle is read before it is reset, because drawing-complete is raised only when
			// a handle drag, not a plain click, is ending.
			ArcsDragState previousState = this.dragState.Secondary;
			this.dragState.Secondary = ArcsDragState.NONE;
			// Selection is kept if the release is over the object or the chart is still dragging,
			// so a fast drag that leaves the lines does not deselect it.
			bool keepSelected = this.HitTest(point) || this.Chart.isDragging;
			if (this.HasChanged)
			{
				if (previousState != ArcsDragState.NONE)
				{
					this.Chart.RaiseUserDrawingComplete(this.Key, this.ObjectKind);
				}
				this.Chart.isDragging = false;
				this.dragState.Secondary = ArcsDragState.NONE;
				// Anchor values are rebuilt from the final pixel positions before the object is
				// deselected.
				this.ConvertPixelsToValues();
				this.Chart.ResetDirtyFlags();
				this.HasChanged = keepSelected;
				this.Chart.needsRedraw = true;
				this.Chart.InvalidateIfSet();
			}
			this.dragState.Primary = SelectionState.New;
			this.Chart.ApplyToggle(RefreshKind.Update, false);
		}

		/// <summary>
		/// Override <see cref="M:Charting.DrawingObjectBase.ConvertPixelsToValues">update anchor points from the quadrant levels</see>, inherited from <see cref="T:Charting.DrawingObjectBase">Drawing Object base class</see>.
		/// </summary>
		public override void ConvertPixelsToValues()
		{
			base.ConvertPixelsToValues();
			// The anchor's vertical pixels are taken from the drawn top and bottom levels, so they
			// follow the bar high and low rather than the dragged positions.
			this.StartPoint.y = (int)OhlcSeriesPainter.RoundValue(this.segments[0].StartY, 'ě', 332);
			this.EndPoint.y = (int)OhlcSeriesPainter.RoundValue(this.segments[4].EndY, 'Ϗ', 920);
		}
		/// <summary>
		/// Override <see cref="M:Charting.DrawingObjectBase.Refresh">update object's main parameters</see>, inherited from <see cref="T:Charting.DrawingObjectBase">Drawing Object base class</see>.
		/// </summary>
		public override void Refresh()
		{
			// This puts the object straight into a bottom-right handle drag from the current chart
			// point, as if the user had grabbed that corner.
			this.HasChanged = this.Selectable;
			this.dragState.Secondary = ArcsDragState.BottomRight;
			this.dragState.Primary = SelectionState.Modify;
			this.dragState.Weight = (int)OhlcSeriesPainter.RoundValue(this.Chart.FetchPointX(), 'Ɲ', 458);
			this.lastMouseY = (int)OhlcSeriesPainter.RoundValue(this.Chart.FetchPointY(), 'ɶ', 545);
		}

		/// <summary>
		/// Override <see cref="M:Charting.DrawingObjectBase.OnDraw(unvell.D2DLib.D2DGraphics)">Drawing routine</see>, inherited from <see cref="T:Charting.DrawingObjectBase">Drawing Object base class</see>.
		/// </summary>
		/// <param name="g">2D graphics tool.</param>
		protected override void OnDraw(D2DGraphics g)
		{
			if (g == null)
				return;
			if (this.Scale == null)
				return;
			if (this.Chart == null)
				return;
			if (this.IsHidden)
				return;

			if (NormalizePoints(ref this.StartPoint, ref this.EndPoint))
			{
				this.FlipHorizontalHandle();
			}
			this.ConvertValuesToPixels();
			float width = this.GetWidth();
			float height = this.GetHeight();
			// The clip rectangle covers the span between the anchors, and DrawQuadrant uses only
			// its left and right edges. The bounds are the same rectangle shrunk by 5 pixels on
			// each side.
			this.ClipRect = new D2DRect(this.StartPoint.x, this.StartPoint.y, width, height);
			this.Bounds = new D2DRect(this.StartPoint.x + 5f, this.StartPoint.y + 5f, width - 10f, height - 10f);
			this.DrawQuadrant(g, this.ClipRect);
		}

		/// <summary>
		/// Override <see cref="M:Charting.DrawingObjectBase.HitTest(unvell.D2DLib.D2DPoint)">hit test routine</see>, inherited from <see cref="T:Charting.DrawingObjectBase">Drawing Object base class</see>.
		/// </summary>
		/// <param name="point">Point in control coordinates.</param>
		/// <returns><b>true</b>, if the point lies within 8 pixels of the object's horizontal span and near the anchor line or any quadrant level, otherwise <b>false</b>.</returns>
		public override bool HitTest(D2DPoint point)
		{
			// Points more than 8 pixels outside the horizontal span are rejected before any line
			// test; this assumes StartPoint is the left anchor, as NormalizePoints arranges while
			// drawing.
			if ((point.x < this.StartPoint.x - 8f) || (point.x > this.EndPoint.x + 8f))
				return (false);
			if (IsNearLine(ref this.StartPoint, ref this.EndPoint, point))
				return (true);
			foreach (LineSegment segment in this.segments)
			{
				// The segments hold the pixel positions of the last draw, so hit tests are only
				// accurate after OnDraw has run at least once.
				D2DPoint start = new D2DPoint((float)segment.StartX, (float)segment.StartY);
				D2DPoint end = new D2DPoint((float)segment.EndX, (float)segment.EndY);
				if (IsNearLine(ref start, ref end, point))
				{
					return (true);
				}
			}
			return (false);
		}

		/// <summary>
		/// Swaps the dragged handle between its left and right side after the anchor points have been exchanged.
		/// </summary>
		private void FlipHorizontalHandle()
		{
			switch (this.dragState.Secondary)
			{
				case ArcsDragState.TopLeft:
					this.dragState.Secondary = ArcsDragState.TopRight;
					break;
				case ArcsDragState.TopRight:
					this.dragState.Secondary = ArcsDragState.TopLeft;
					break;
				case ArcsDragState.BottomLeft:
					this.dragState.Secondary = ArcsDragState.BottomRight;
					break;
				case ArcsDragState.BottomRight:
					this.dragState.Secondary = ArcsDragState.BottomLeft;
					break;
			}
		}

		/// <summary>
		/// Moves the first anchor point horizontally and updates its period.
		/// </summary>
		private void MoveStartX(float deltaX)
		{
			this.StartPoint.x += deltaX;
			this.StartValue.X = this.Chart.PeriodAtPixel(this.StartPoint.x);
		}

		/// <summary>
		/// Moves the second anchor point horizontally and updates its period.
		/// </summary>
		private void MoveEndX(float deltaX)
		{
			this.EndPoint.x += deltaX;
			this.EndValue.X = this.Chart.PeriodAtPixel(this.EndPoint.x);
		}

		/// <summary>
		/// Updates the price values of the anchor points after a vertical move.
		/// </summary>
		private void UpdateVerticalValues()
		{
			// When the start price is still unset, both prices are taken straight from their pixel
			// positions.
			if (DateTimeConversions.IsNearZero(this.StartValue.Y))
			{
				this.StartValue.Y = this.Scale.YToPrice(this.StartPoint.y);
				this.EndValue.Y = this.Scale.YToPrice(this.EndPoint.y);
			}
			else
			{
				// Once a price is set, only the start price is recomputed from its pixel, and the
				// end price is shifted by the same price difference, so the price distance between
				// the anchors stays the same.
				double previousY = this.StartValue.Y;
				this.StartValue.Y = this.Scale.YToPrice(this.StartPoint.y);
				this.EndValue.Y += this.StartValue.Y - previousY;
			}
		}

		/// <summary>
		/// Private function, helper for drawing routine (OnDraw).
		/// </summary>
		/// <param name="g">2D graphics tool.</param>
		/// <param name="area">Main object region, according to X axis.</param>
		private void DrawQuadrant(D2DGraphics g, D2DRect area)
		{
			int firstIndex, lastIndex;
			firstIndex = (int)OhlcSeriesPainter.RoundValue(this.Chart.XValueFromPixel(area.left) + this.Chart.FirstVisibleIndex, 'Ñ', 134);
			lastIndex = (int)OhlcSeriesPainter.RoundValue(this.Chart.XValueFromPixel(area.right) + this.Chart.FirstVisibleIndex, 'Ŗ', 257);
			// Pixels to the left of the first bar give negative indexes; both ends are clamped to
			// zero before they are used to read bars.
			if (firstIndex < 0)
				firstIndex = 0;
			if (lastIndex < 0)
				lastIndex = 0;
			
			System.Collections.Generic.List<unvell.D2DLib.D2DPoint> points = new System.Collections.Generic.List<unvell.D2DLib.D2DPoint>();

			BarSerie serie = AverageTrueRangeIndicator.GetBarSeriesForControl(this.Chart);
			if (serie != null)
			{
				// The bounds start at the opposite infinities so that the first bar read replaces
				// both of them.
				double highest = double.NegativeInfinity;
				double lowest = double.PositiveInfinity;
				if (firstIndex > StockChartDX.OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(serie, '\u0098', 145) - 1)
				{
					firstIndex = StockChartDX.OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(serie, 'Õ', 220) - 1;
				}
				if (lastIndex > StockChartDX.OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(serie, 'x', 113) - 1)
				{
					lastIndex = StockChartDX.OnOpenColoredAreasSettingsArgs.GetBarCount<DataFeed.BarSerieInterface>(serie, 'Ɓ', 392) - 1;
				}
				// A span that lies entirely past the last bar would otherwise give an inverted
				// index range, so it collapses to the single bar at firstIndex.
				if (firstIndex > lastIndex)
				{
					lastIndex = firstIndex;
				}
				ChartSeriesState.ReadHighestLowest<DataFeed.BarSerieInterface>(serie, firstIndex, lastIndex, ref highest, ref lowest, '£', 146);
				// The level starts one quarter-step above the high, so the first subtraction in
				// the loop lands exactly on the high and the fifth on the low. Example: high 120,
				// low 100 gives a step of 5, a start of 125 and levels 120, 115, 110, 105, 100.
				double level = highest + (highest - lowest) / 4d;
				int i = 0;

				// Exactly five levels are written, matching the five segments created in the
				// constructor; segment 0 is the high and segment 4 the low, which the handle tests
				// and ConvertPixelsToValues rely on.
				while (i < 5)
				{
					level -= (highest - lowest) / 4d;
					area.top = (float)this.Scale.PriceToY(level);

					ChartUtilities.DrawStyledLine<unvell.D2DLib.D2DGraphics>(g, area.left, area.top, area.right, area.top, base.Color, this.LineWidth, DateTimeConversions.ToDashStyle(this.Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 735, 691);

					this.segments[i].StartX = area.left;
					this.segments[i].StartY = area.top;
					this.segments[i].EndX = area.right;
					this.segments[i].EndY = area.top;

					// Only the top and bottom levels get corner markers, the same four points that
					// OnMouseMove tests as drag handles.
					if ((i == 0) || (i == 4))
					{
						points.Add(new unvell.D2DLib.D2DPoint(area.left, area.top));
						points.Add(new unvell.D2DLib.D2DPoint(area.right, area.top));
					}
					i++;
				}

				if (this.IsHidden || (this.dragState.Secondary == ArcsDragState.Move))
				{
					ChartUtilities.DrawStyledLine<unvell.D2DLib.D2DGraphics>(g, area.left, (float)(this.Scale.LowerBound + this.Scale.Offset), area.left, (float)this.Scale.Height, base.Color, this.LineWidth, DateTimeConversions.ToDashStyle(this.Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 37, 73);
					g.DrawLine(area.right, (float)(this.Scale.LowerBound + this.Scale.Offset), area.right, (float)this.Scale.Height, base.Color, this.LineWidth, DateTimeConversions.ToDashStyle(this.Stroke), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
				}
				if (this.HasChanged)
				{
					this.Chart.DrawPointMarkers(g, points, base.Color, this.LineWidth);
				}
			}
		}

		/// <summary>
		/// Returns the length of the time span in the unit chosen by the selector arguments.
		/// </summary>
		internal static double TimeSpanToUnit(ref System.TimeSpan span, char selector, int key)
		{
			switch ((selector ^ key) - 38)
			{
				case 0:
					return span.TotalMilliseconds;
				case 1:
					return span.TotalMinutes;
				case 2:
					return span.TotalSeconds;
				default:
					return 0.058300144368989906;
			}
		}

		/// <summary>
		/// Reads an integer column when the selector arguments match, otherwise returns the key.
		/// </summary>
		internal static int ReadInt<TReader>(TReader reader, int ordinal, int key, char selector) where TReader : DbDataReader
		{
			if ((key ^ selector) - 79 == 0)
			{
				return reader.GetInt32(ordinal);
			}
			return key;
		}

		/// <summary>
		/// Tests the value for negative infinity when the selector arguments match, otherwise returns <b>true</b>.
		/// </summary>
		internal static bool IsUnbounded(double value, char selector, int key)
		{
			if ((selector ^ key) - 98 == 0)
			{
				return double.IsNegativeInfinity(value);
			}
			return true;
		}
		#endregion
	}
}
