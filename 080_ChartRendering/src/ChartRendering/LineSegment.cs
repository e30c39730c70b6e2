/*
 * Stores a line segment as two double endpoints and converts each end to a float D2DPoint for
 * Direct2D drawing. The other members are static wrappers that each forward to one call on menus,
 * controls, dates, bar series or D2D rotation.
 */
using System;
using System.Windows.Forms;
using DataFeed;
using StockChartDX;
using unvell.D2DLib;
namespace ChartRendering;

internal sealed class LineSegment
{
	public double StartX;

	public double EndX;

	public double StartY;

	public double EndY;

	public LineSegment()
	{
	}

	public LineSegment(double startX, double startY, double endX, double endY)
	{
		this.StartX = startX;
		this.StartY = startY;
		this.EndX = endX;
		this.EndY = endY;
	}

	public LineSegment(PointD start, PointD end)
	{
		StartX = start.X;
		StartY = start.Y;
		EndX = end.X;
		EndY = end.Y;
	}

	public D2DPoint StartPoint()
	{
		// Narrowing to float keeps only about seven significant digits, so 1234567.89 becomes
		// roughly 1234568.
		return new D2DPoint((float)StartX, (float)StartY);
	}

	public D2DPoint EndPoint()
	{
		return new D2DPoint((float)EndX, (float)EndY);
	}

	internal static ToolStripItemCollection GetDropDownItems<T0>(T0 item, int key1, int key2) where T0 : ToolStripDropDownItem
	{
		return item.DropDownItems;
	}

	internal static void InitializeControl<T0>(T0 control, char key1, int key2) where T0 : Control
	{
		control.CreateControl();
	}

	internal static bool IsEarlier(DateTime first, DateTime second, char key1, int key2)
	{
		// The comparison is strict, so equal times return false.
		return first < second;
	}

	internal static int GetBarCount<T0>(T0 series, char key1, char key2) where T0 : BarSerieInterface
	{
		return series.Count;
	}

	internal static void RotateAround<T0>(T0 graphics, float angle, D2DPoint center, int key1, char key2) where T0 : D2DGraphics
	{
		// Rotates the graphics transform by angle about center, which affects all later drawing on
		// that graphics object.
		graphics.RotateTransform(angle, center);
	}
}
