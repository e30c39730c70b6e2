/*
 * Draws three horizontal price levels across a chosen horizontal span of bars and lets the user
 * move the shape or drag its corners. The levels sit one third down from the span's high, at its
 * midpoint, and one third up from its low. OnDraw normalizes the two anchor points, sets Bounds
 * and calls DrawLevels, which recomputes the segments list on every paint. HitTest, the corner
 * checks in OnMouseDown and UpdateLayout all read that list, so they work from the geometry of the
 * last paint. A drag runs from OnMouseDown (or InitializeAnchors) through OnMouseMove, sharing
 * stage, dragTarget and lastX/lastY, and ends in OnMouseHover.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Security;
using unvell.D2DLib;
using DataFeed;
using StockChartDX;
#nullable disable
namespace ChartRendering;

internal sealed class TironeLevelsDrawing : DrawingObject3
{
	/// <summary>
	/// Holds which part a drag changes: Move for the whole shape, one of four corners, or None when
	/// no drag is under way.
	/// </summary>
	private DrawingStage stage;

	/// <summary>
	/// Holds the pointer position from the last applied move; OnMouseMove measures its deltas from
	/// here.
	/// </summary>
	private float lastX;

	private float lastY;

	/// <summary>
	/// Holds the top, middle and bottom level lines in that order. DrawLevels rewrites all three on
	/// each paint.
	/// </summary>
	private readonly List<LineSegment> segments = new List<LineSegment>();

	/// <summary>
	/// OnMouseMove acts only while this is Active. OnMouseDown and InitializeAnchors set it to
	/// Active, and OnMouseHover clears it.
	/// </summary>
	private DragTarget dragTarget = DragTarget.None;

	public TironeLevelsDrawing(D2DColor color, string name, ChartBackgroundRenderer renderer)
		: base(color, renderer)
	{
		InitializeDefaults();
		DrawingType = ObjectType.otTironeLevels;
		// Creates all three entries up front so that indices 0 to 2 exist before the first paint
		// fills them.
		for (int i = 0; i != 3; i++)
		{
			segments.Add(new LineSegment(0.0, 0.0, 0.0, 0.0));
		}
		Renderer = renderer;
		Chart = ((renderer != null) ? renderer.Chart : null);
		LineColor = color;
		IsSuspended = false;
		stage = DrawingStage.None;
		dragTarget = DragTarget.None;
		lastX = 0f;
		lastY = 0f;
		DrawingName = name;
	}

	protected override void OnSelectionChanged(bool selected)
	{
		base.OnSelectionChanged(selected);
	}

	public override void OnDeactivate()
	{
		lastX = 0f;
		lastY = 0f;
		if (Chart != null)
		{
			Chart.IsEditingDrawing = false;
			Chart.RefreshDrawings();
			Chart.NeedsRedraw = true;
		}
		IsSelected = false;
		UpdateLayout();
		IsSuspended = false;
	}

	public override void OnMouseUp(D2DPoint point)
	{
		if (IsSelected)
		{
			Chart?.NotifyDrawingClicked(DrawingType, DrawingName);
		}
	}

	public override void OnMouseDown(D2DPoint point)
	{
		if (Chart == null || Renderer == null)
		{
			return;
		}
		if (IsSuspended)
		{
			return;
		}
		// A hit on a selectable drawing starts a drag; any other press clears the selection.
		if (HitTest(point) && IsSelectable)
		{
			Chart.ClearSelection();
			if (Chart.GetSelectedCount() != 0 && IsSelected)
			{
				Chart.IsEditingDrawing = true;
			}
			Chart.RefreshDrawings();
			// When a drag is already active, as after InitializeAnchors, the stored position is
			// kept so the deltas continue from it.
			if (dragTarget != DragTarget.Active)
			{
				lastX = point.x;
				lastY = point.y;
			}
			// The stage defaults to moving the whole shape. The bottom-line checks run after the
			// top-line checks, so a press near both picks a bottom corner.
			stage = DrawingStage.Move;
			D2DPoint anchor = segments[0].GetStartPoint();
			if (CandlesParameters.IsPointNear(ref anchor, point, 8, 694, 722))
			{
				stage = DrawingStage.TopLeft;
			}
			else
			{
				anchor = segments[0].GetEndPoint();
				if (CandlesParameters.IsPointNear(ref anchor, point, 8, 7, 99))
				{
					stage = DrawingStage.TopRight;
				}
			}
			anchor = segments[2].GetStartPoint();
			if (CandlesParameters.IsPointNear(ref anchor, point, 8, 315, 351))
			{
				stage = DrawingStage.BottomLeft;
			}
			else
			{
				anchor = segments[2].GetEndPoint();
				if (CandlesParameters.IsPointNear(ref anchor, point, 8, 156, 248))
				{
					stage = DrawingStage.BottomRight;
				}
			}
			Chart.ClearSelection();
			IsSelected = true;
		}
		else
		{
			bool wasSelected = IsSelected;
			IsSelected = false;
			Renderer.MarkDirty();
			if (wasSelected)
			{
				Chart.RefreshDrawings();
			}
		}
		// This is set even on a miss, but OnMouseMove still returns at once because IsSelected is
		// false.
		dragTarget = DragTarget.Active;
		Chart.Redraw(RedrawMode.Drawings, true);
	}

	public override void OnMouseMove(D2DPoint point)
	{
		if (Chart == null || Renderer == null)
		{
			return;
		}
		if (!IsSelected)
		{
			return;
		}
		if (dragTarget != DragTarget.Active)
		{
			return;
		}
		// When NormalizePoints returns true, the corner stage is mirrored left to right: TopLeft
		// becomes TopRight and BottomLeft becomes BottomRight, and the reverse.
		if (NormalizePoints(ref StartPoint, ref EndPoint))
		{
			switch (stage)
			{
			case DrawingStage.TopLeft:
				stage = DrawingStage.TopRight;
				break;
			case DrawingStage.TopRight:
				stage = DrawingStage.TopLeft;
				break;
			case DrawingStage.BottomLeft:
				stage = DrawingStage.BottomRight;
				break;
			case DrawingStage.BottomRight:
				stage = DrawingStage.BottomLeft;
				break;
			}
		}
		float dx = point.x - lastX;
		float dy = point.y - lastY;
		// Nothing changes unless at least one delta exceeds float.Epsilon. In that case lastX and
		// lastY also stay as they were.
		if (!(TradesAndVolumesDisplayItemExtensions.AbsValue(dx, 533, 537) > float.Epsilon) && !(TradesAndVolumesDisplayItemExtensions.AbsValue(dy, 483, 495) > float.Epsilon))
		{
			return;
		}
		switch (stage)
		{
		case DrawingStage.Move:
			VerticalLineDrawing.OffsetPoint(ref StartPoint, dx, dy, 564, 'ɶ');
			VerticalLineDrawing.OffsetPoint(ref EndPoint, dx, dy, 277, 'ŗ');
			StartValue.X = Chart.PixelToXValue(StartPoint.x);
			EndValue.X = Chart.PixelToXValue(EndPoint.x);
			// If the start price is NaN, both prices are converted from pixels. Otherwise the end
			// price shifts by the start's price change, keeping their gap: a start moving from 100
			// to 102 takes an end at 90 to 92.
			if (DoubleUtil.IsNaN(StartValue.Y))
			{
				StartValue.Y = Renderer.PixelToPrice(StartPoint.y);
				EndValue.Y = Renderer.PixelToPrice(EndPoint.y);
			}
			else
			{
				double previousY = StartValue.Y;
				StartValue.Y = Renderer.PixelToPrice(StartPoint.y);
				double deltaY = StartValue.Y - previousY;
				EndValue.Y = EndValue.Y + deltaY;
			}
			break;
		// Each corner stage moves whichever anchor lies on that side on each axis. TopLeft moves
		// the point with the smaller x and the one with the smaller y, and a tie goes to EndPoint.
		// The matching X or price value is then recomputed from the new pixel.
		case DrawingStage.TopLeft:
			if (StartPoint.x < EndPoint.x)
			{
				StartPoint.x = StartPoint.x + dx;
				StartValue.X = Chart.PixelToXValue(StartPoint.x);
			}
			else
			{
				EndPoint.x = EndPoint.x + dx;
				EndValue.X = Chart.PixelToXValue(EndPoint.x);
			}
			if (StartPoint.y < EndPoint.y)
			{
				StartPoint.y = StartPoint.y + dy;
				StartValue.Y = Renderer.PixelToPrice(StartPoint.y);
			}
			else
			{
				EndPoint.y = EndPoint.y + dy;
				EndValue.Y = Renderer.PixelToPrice(EndPoint.y);
			}
			break;
		// TopRight takes the larger x and the smaller y.
		case DrawingStage.TopRight:
			if (StartPoint.x > EndPoint.x)
			{
				StartPoint.x = StartPoint.x + dx;
				StartValue.X = Chart.PixelToXValue(StartPoint.x);
			}
			else
			{
				EndPoint.x = EndPoint.x + dx;
				EndValue.X = Chart.PixelToXValue(EndPoint.x);
			}
			if (StartPoint.y < EndPoint.y)
			{
				StartPoint.y = StartPoint.y + dy;
				StartValue.Y = Renderer.PixelToPrice(StartPoint.y);
			}
			else
			{
				EndPoint.y = EndPoint.y + dy;
				EndValue.Y = Renderer.PixelToPrice(EndPoint.y);
			}
			break;
		// BottomLeft takes the smaller x and the larger y.
		case DrawingStage.BottomLeft:
			if (StartPoint.x < EndPoint.x)
			{
				StartPoint.x = StartPoint.x + dx;
				StartValue.X = Chart.PixelToXValue(StartPoint.x);
			}
			else
			{
				EndPoint.x = EndPoint.x + dx;
				EndValue.X = Chart.PixelToXValue(EndPoint.x);
			}
			if (StartPoint.y > EndPoint.y)
			{
				StartPoint.y = StartPoint.y + dy;
				StartValue.Y = Renderer.PixelToPrice(StartPoint.y);
			}
			else
			{
				EndPoint.y = EndPoint.y + dy;
				EndValue.Y = Renderer.PixelToPrice(EndPoint.y);
			}
			break;
		// BottomRight takes the larger x and the larger y.
		case DrawingStage.BottomRight:
			if (StartPoint.x > EndPoint.x)
			{
				StartPoint.x = StartPoint.x + dx;
				StartValue.X = Chart.PixelToXValue(StartPoint.x);
			}
			else
			{
				EndPoint.x = EndPoint.x + dx;
				EndValue.X = Chart.PixelToXValue(EndPoint.x);
			}
			if (StartPoint.y > EndPoint.y)
			{
				StartPoint.y = StartPoint.y + dy;
				StartValue.Y = Renderer.PixelToPrice(StartPoint.y);
			}
			else
			{
				EndPoint.y = EndPoint.y + dy;
				EndValue.Y = Renderer.PixelToPrice(EndPoint.y);
			}
			break;
		}
		lastX = point.x;
		lastY = point.y;
		Chart.Update();
	}

	public override void OnMouseHover(D2DPoint point)
	{
		if (Chart == null || Renderer == null)
		{
			return;
		}
		if (IsSuspended)
		{
			return;
		}
		// A drag that was under way is reported as a change before the stage is reset.
		if (stage != DrawingStage.None)
		{
			Chart.NotifyDrawingChanged(DrawingName, DrawingType);
		}
		stage = DrawingStage.None;
		// The drawing stays selected if the pointer is still over it or the chart reports an edit
		// in progress.
		bool keepSelected = HitTest(point) || Chart.IsEditingDrawing;
		if (IsSelected)
		{
			Chart.IsEditingDrawing = false;
			stage = DrawingStage.None;
			UpdateLayout();
			Chart.ClearSelection();
			IsSelected = keepSelected;
			Chart.NeedsRedraw = true;
			Chart.RefreshDrawings();
		}
		// Ends any drag, so later moves are ignored until the next press.
		dragTarget = DragTarget.None;
		Chart.Redraw(RedrawMode.Drawings, false);
	}

	public override void UpdateLayout()
	{
		base.UpdateLayout();
		// Pins StartPoint.y to the top line and EndPoint.y to the bottom line as last painted,
		// rounded to whole pixels.
		StartPoint.y = (int)OnPaintEventArgs.RoundValue(segments[0].Y1, 650, 675);
		EndPoint.y = (int)OnPaintEventArgs.RoundValue(segments[2].Y2, 708, 749);
	}

	public override void InitializeAnchors()
	{
		IsSelected = IsSelectable;
		// Starts in a BottomRight drag from the current pointer position, so the next moves size
		// the shape from its bottom-right corner.
		stage = DrawingStage.BottomRight;
		dragTarget = DragTarget.Active;
		lastX = (int)OnPaintEventArgs.RoundValue(Chart.GetMouseX(), 778, 803);
		lastY = (int)OnPaintEventArgs.RoundValue(Chart.GetMouseY(), 22, 63);
	}

	protected override void OnDraw(D2DGraphics graphics)
	{
		if (Chart == null || Renderer == null)
		{
			return;
		}
		if (IsSuspended)
		{
			return;
		}
		if (NormalizePoints(ref StartPoint, ref EndPoint))
		{
			switch (stage)
			{
			case DrawingStage.TopLeft:
				stage = DrawingStage.TopRight;
				break;
			case DrawingStage.TopRight:
				stage = DrawingStage.TopLeft;
				break;
			case DrawingStage.BottomLeft:
				stage = DrawingStage.BottomRight;
				break;
			case DrawingStage.BottomRight:
				stage = DrawingStage.BottomLeft;
				break;
			}
		}
		RefreshPoints();
		float width = GetWidth();
		float height = GetHeight();
		Bounds = new D2DRect(StartPoint.x, StartPoint.y, width, height);
		// InnerBounds is Bounds inset by 5 pixels on each side.
		InnerBounds = new D2DRect(StartPoint.x + 5f, StartPoint.y + 5f, width - 10f, height - 10f);
		DrawLevels(graphics, Bounds);
	}

	public override bool HitTest(D2DPoint point)
	{
		// Rejects points more than 8 pixels outside the anchors' x range before testing each level
		// line with IsNearLine.
		if (point.x < StartPoint.x - 8f)
		{
			return false;
		}
		if (point.x > EndPoint.x + 8f)
		{
			return false;
		}
		foreach (LineSegment segment in segments)
		{
			D2DPoint start = new D2DPoint((float)segment.X1, (float)segment.Y1);
			D2DPoint end = new D2DPoint((float)segment.X2, (float)segment.Y2);
			if (IsNearLine(ref start, ref end, point))
			{
				return true;
			}
		}
		return false;
	}

	private void DrawLevels(D2DGraphics graphics, D2DRect rect)
	{
		if (graphics == null || Chart == null || Renderer == null)
		{
			return;
		}
		// Turns the span's left and right edges into bar indices, including XOffset. Negatives are
		// clamped to 0, and both are capped at the last bar. With 50 bars, a span of 48 to 60
		// becomes 48 to 49, and 60 to 70 becomes 49 to 49. With no bars both become -1.
		int firstIndex = (int)OnPaintEventArgs.RoundValue(Chart.XValueFromPixel(rect.left) + Chart.XOffset, 386, 427);
		int lastIndex = (int)OnPaintEventArgs.RoundValue(Chart.XValueFromPixel(rect.right) + Chart.XOffset, 152, 177);
		if (firstIndex < 0)
		{
			firstIndex = 0;
		}
		if (lastIndex < 0)
		{
			lastIndex = 0;
		}
		object series = ChartDataLoader.GetSeries(Chart);
		// For any series that is not a BarSerie, nothing is drawn and the segments keep their
		// earlier values.
		if (!(series is BarSerie))
		{
			return;
		}
		List<D2DPoint> handles = new List<D2DPoint>();
		// These are starting values that GetHighLow receives by reference.
		double high = double.NegativeInfinity;
		double low = double.PositiveInfinity;
		if (firstIndex > VolumeOverlayParameters.GetBarCount<BarSerieInterface>(series as BarSerie, 999, 'ϋ') - 1)
		{
			firstIndex = VolumeOverlayParameters.GetBarCount<BarSerieInterface>((BarSerie)series, 44, '\0') - 1;
		}
		if (lastIndex > VolumeOverlayParameters.GetBarCount<BarSerieInterface>(series as BarSerie, 494, 'ǂ') - 1)
		{
			lastIndex = VolumeOverlayParameters.GetBarCount<BarSerieInterface>(series as BarSerie, 943, '\u0383') - 1;
		}
		if (firstIndex > lastIndex)
		{
			lastIndex = firstIndex;
		}
		EquiVolumeParameters.GetHighLow<BarSerieInterface>(series as BarSerie, firstIndex, lastIndex, ref high, ref low, 40, '\u0019');

		// Example: with high 120 and low 90, the range is 30, so the lines fall at 110, 105 and
		// 100. rect.top is reused as the y of each line in turn.
		double level = high - (high - low) / 3.0;
		rect.top = (float)Renderer.PriceToPixel(level);
		LineDrawer.DrawLine<D2DGraphics>(graphics, rect.left, rect.top, rect.right, rect.top, LineColor, LineWidth, DoubleUtil.ToD2DDashStyle(LineDashStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 693, 645);
		segments[0].X1 = rect.left;
		segments[0].Y1 = rect.top;
		segments[0].X2 = rect.right;
		segments[0].Y2 = rect.top;
		// Handles go only at the ends of the top and bottom lines, matching the four corner
		// stages.
		handles.Add(new D2DPoint(rect.left, rect.top));
		handles.Add(new D2DPoint(rect.right, rect.top));

		level = low + (high - low) / 2.0;
		rect.top = (float)Renderer.PriceToPixel(level);
		LineDrawer.DrawLine<D2DGraphics>(graphics, rect.left, rect.top, rect.right, rect.top, LineColor, LineWidth, DoubleUtil.ToD2DDashStyle(LineDashStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 109, 93);
		segments[1].X1 = rect.left;
		segments[1].Y1 = rect.top;
		segments[1].X2 = rect.right;
		segments[1].Y2 = rect.top;

		level = low + (high - low) / 3.0;
		rect.top = (float)Renderer.PriceToPixel(level);
		LineDrawer.DrawLine<D2DGraphics>(graphics, rect.left, rect.top, rect.right, rect.top, LineColor, LineWidth, DoubleUtil.ToD2DDashStyle(LineDashStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 1019, 971);
		segments[2].X1 = rect.left;
		segments[2].Y1 = rect.top;
		segments[2].X2 = rect.right;
		segments[2].Y2 = rect.top;
		handles.Add(new D2DPoint(rect.left, rect.top));
		handles.Add(new D2DPoint(rect.right, rect.top));

		// While the drawing is suspended or being moved, vertical lines mark the span's left and
		// right edges from MinValue plus PriceStep down to BaseLine.
		if (IsSuspended || stage == DrawingStage.Move)
		{
			float top = (float)(Renderer.MinValue + Renderer.PriceStep);
			float bottom = (float)Renderer.BaseLine;
			LineDrawer.DrawLine<D2DGraphics>(graphics, rect.left, top, rect.left, bottom, LineColor, LineWidth, DoubleUtil.ToD2DDashStyle(LineDashStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null, 556, 540);
			graphics.DrawLine(rect.right, top, rect.right, bottom, LineColor, (float)LineWidth, DoubleUtil.ToD2DDashStyle(LineDashStyle), D2DCapStyle.Flat, D2DCapStyle.Flat, D2DCapStyle.Round, D2DLineJoinStyle.Miter, null);
		}
		if (IsSelected)
		{
			// Handles are drawn only while the drawing is selected.
			Chart.DrawHandles(graphics, handles, LineColor, LineWidth);
		}
	}

	[SecuritySafeCritical]
	internal static int GetMonth(ref DateTime date, int key1, int key2)
	{
		// Returns the date's Month; key1 and key2 are not read.
		return date.Month;
	}

	[SecuritySafeCritical]
	internal static void OpenConnection<T>(T connection, short key1, short key2) where T : DbConnection
	{
		// Opens the given connection; key1 and key2 are not read.
		connection.Open();
	}

	[SecuritySafeCritical]
	internal static DateTime GetBarDate<T>(T bar, char key1, int key2) where T : BarInterface
	{
		// Returns the bar's Date; key1 and key2 are not read.
		return bar.Date;
	}
}
