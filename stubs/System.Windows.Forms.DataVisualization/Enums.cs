// Stands in for the MS Chart library (System.Windows.Forms.DataVisualization) under Mono, whose own copy throws
// NotImplementedException: the enumerations, with the values the program names.
namespace System.Windows.Forms.DataVisualization.Charting
{
	public enum AntiAliasingStyles
	{
		All
	}

	public enum AxisType
	{
		Primary,
		Secondary
	}

	public enum CalloutStyle
	{
		RoundedRectangle
	}

	public enum ChartDashStyle
	{
		NotSet,
		Dash,
		DashDot,
		DashDotDot,
		Dot,
		Solid
	}

	public enum ChartElementType
	{
		Nothing,
		Title,
		PlottingArea,
		Axis,
		Gridlines,
		StripLines,
		AxisLabelImage,
		AxisLabels,
		AxisTitle,
		ScrollBarThumbTracker,
		ScrollBarSmallDecrement,
		ScrollBarSmallIncrement,
		ScrollBarLargeDecrement,
		ScrollBarLargeIncrement,
		ScrollBarZoomReset,
		DataPoint,
		LegendArea,
		LegendTitle,
		LegendHeader,
		LegendItem,
		Annotation
	}

	public enum ChartHatchStyle
	{
		None,
		Percent20
	}

	public enum ChartImageAlignmentStyle
	{
		BottomLeft,
		Center
	}

	public enum ChartImageFormat
	{
		Png,
		Bmp
	}

	public enum ChartValueType
	{
		Double,
		Int32,
		DateTime,
		Date
	}

	public enum DateTimeIntervalType
	{
		Auto,
		Number,
		Days,
		NotSet
	}

	public enum Docking
	{
		Top,
		Bottom,
		Left
	}

	public enum GradientStyle
	{
		None,
		LeftRight,
		TopBottom,
		DiagonalLeft,
		HorizontalCenter,
		VerticalCenter
	}

	public enum IntervalAutoMode
	{
		FixedCount,
		VariableCount
	}

	public enum ChartImageWrapMode
	{
		Tile,
		TileFlipX,
		TileFlipXY,
		TileFlipY,
		Unscaled,
		Scaled
	}

	public enum LabelMarkStyle
	{
		LineSideMark
	}

	public enum LabelOutsidePlotAreaStyle
	{
		Yes,
		No
	}

	public enum LegendCellColumnType
	{
		Text,
		SeriesSymbol
	}

	[Flags]
	public enum LabelAutoFitStyles
	{
		None = 0,
		IncreaseFont = 1,
		DecreaseFont = 2,
		StaggeredLabels = 4,
		LabelsAngleStep30 = 8,
		LabelsAngleStep45 = 16,
		LabelsAngleStep90 = 32,
		WordWrap = 64
	}

	public enum LegendCellType
	{
		Text,
		SeriesSymbol,
		Image
	}

	public enum LegendImageStyle
	{
		Rectangle,
		Line,
		Marker
	}

	public enum LegendSeparatorStyle
	{
		Line,
		GradientLine
	}

	public enum LightStyle
	{
		Realistic
	}

	public enum LineAnchorCapStyle
	{
		None,
		Arrow
	}

	public enum MarkerStyle
	{
		None,
		Square,
		Circle,
		Diamond,
		Triangle
	}

	public enum SeriesChartType
	{
		Point,
		Column,
		StackedColumn,
		Line,
		FastLine,
		Spline,
		Area,
		RangeBar,
		Range,
		Stock,
		Candlestick,
		Pie,
		Doughnut
	}

	public enum TextAntiAliasingQuality
	{
		High
	}

	public enum TextOrientation
	{
		Auto,
		Horizontal,
		Rotated270
	}
}
