/*
 * Wraps single chart, control and color member accesses in static helpers, each gated by two key
 * arguments: a helper acts only when the keys XOR to a per-method constant. On a mismatch, setters
 * do nothing and getters return a fallback such as null, default, 10 or true. The helpers share no
 * state, so call order does not matter.
 */
using global::System;
using global::System.Drawing;
using global::System.Windows.Forms;
using global::System.Windows.Forms.DataVisualization.Charting;
using global::beeUI;

namespace ForwardTestUi
{
	internal static partial class ChartHelper
	{
		/// <summary>
		/// The offset is assigned only when the keys XOR to 59, for example 0 and 59; otherwise the
		/// strip line is unchanged.
		/// </summary>
		internal static void SetStripLineOffset<T0>(T0 line, double offset, short key1, short key2) where T0 : StripLine
		{
			if ((key2 ^ key1) - 59 == 0)
			{
				line.IntervalOffset = offset;
			}
		}

		/// <summary>
		/// On a key mismatch this returns 10 without adding a point, which a caller cannot tell
		/// apart from a real index of 10.
		/// </summary>
		internal static int AddPointXY<T0, T1>(T1 points, T0 xValue, object[] yValues, char key1, char key2) where T1 : DataPointCollection
		{
			if ((key1 ^ key2) - 44 != 0)
			{
				return 10;
			}
			return points.AddXY(xValue, yValues);
		}

		/// <summary>
		/// A key XOR of 19 tests for NaN and 20 tests for infinity, so NaN then gives false; any
		/// other value reports the number invalid.
		/// </summary>
		internal static bool IsInvalidNumber(double value, short key1, int key2)
		{
			switch ((key1 ^ key2) - 19)
			{
			case 0:
				return double.IsNaN(value);
			case 1:
				return double.IsInfinity(value);
			default:
				return true;
			}
		}

		internal static void SetPointEmpty<T0>(T0 point, bool isEmpty, char key1, char key2) where T0 : DataPoint
		{
			if ((key1 ^ key2) - 77 == 0)
			{
				point.IsEmpty = isEmpty;
			}
		}

		internal static AnnotationCollection GetAnnotations<T0>(T0 chart, short key1, int key2) where T0 : Chart
		{
			if ((key1 ^ key2) - 40 != 0)
			{
				return null;
			}
			return chart.Annotations;
		}

		/// <summary>
		/// The value is passed by reference but only read; the result is its date with the time at
		/// midnight.
		/// </summary>
		internal static DateTime GetDate(ref DateTime value, int key1, char key2)
		{
			if ((key1 ^ key2) - 77 != 0)
			{
				return default(DateTime);
			}
			return value.Date;
		}

		internal static void ClearCrossHair<T0>(T0 crossHair, char key1, short key2) where T0 : CrossHairHelper
		{
			if ((key1 ^ key2) - 67 == 0)
			{
				crossHair.Clear();
			}
		}

		/// <summary>
		/// A key XOR of 67 returns the outer Position, 68 the InnerPlotPosition, and any other
		/// value null.
		/// </summary>
		internal static ElementPosition GetChartAreaPosition<T0>(T0 area, int key1, int key2) where T0 : ChartArea
		{
			switch ((key2 ^ key1) - 67)
			{
			case 0:
				return area.Position;
			case 1:
				return area.InnerPlotPosition;
			default:
				return null;
			}
		}

		internal static Form FindParentForm<T0>(T0 control, short key1, char key2) where T0 : Control
		{
			if ((key2 ^ key1) - 40 != 0)
			{
				return null;
			}
			return control.FindForm();
		}

		/// <summary>
		/// On a mismatch this returns default(Color), an empty color, rather than throwing.
		/// </summary>
		internal static Color GetBaseColor(ref DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters parameters, int key1, char key2)
		{
			if ((key1 ^ key2) - 93 != 0)
			{
				return default(Color);
			}
			return parameters.BaseColor;
		}

		internal static void SetBackColor<T0>(T0 control, Color color, int key1, short key2) where T0 : Control
		{
			if ((key1 ^ key2) - 110 == 0)
			{
				control.BackColor = color;
			}
		}

		internal static LabelStyle GetAxisLabelStyle<T0>(T0 axis, int key1, short key2) where T0 : Axis
		{
			if ((key2 ^ key1) - 99 != 0)
			{
				return null;
			}
			return axis.LabelStyle;
		}

		internal static void SetLabelForeColor<T0>(T0 labelStyle, Color color, int key1, short key2) where T0 : LabelStyle
		{
			if ((key2 ^ key1) - 62 == 0)
			{
				labelStyle.ForeColor = color;
			}
		}

		internal static void SetBackSecondaryColor<T0>(T0 area, Color color, char key1, short key2) where T0 : ChartArea
		{
			if ((key2 ^ key1) - 63 == 0)
			{
				area.BackSecondaryColor = color;
			}
		}

		internal static void SetCursorSelectionEnabled<T0>(T0 cursor, bool enabled, short key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Cursor
		{
			if ((key2 ^ key1) - 60 == 0)
			{
				cursor.IsUserSelectionEnabled = enabled;
			}
		}

		internal static void SetCursorSelectionColor<T0>(T0 cursor, Color color, short key1, short key2) where T0 : System.Windows.Forms.DataVisualization.Charting.Cursor
		{
			if ((key1 ^ key2) - 62 == 0)
			{
				cursor.SelectionColor = color;
			}
		}

		/// <summary>
		/// areaName is cast with as, so a non-string object sets ChartArea to null instead of
		/// throwing.
		/// </summary>
		internal static void SetSeriesChartArea<T0, T1>(T1 series, T0 areaName, short key1, char key2) where T0 : class where T1 : Series
		{
			if ((key2 ^ key1) - 13 == 0)
			{
				series.ChartArea = areaName as string;
			}
		}

		/// <summary>
		/// No constant is subtracted here, so the chart type is set only when both keys are equal.
		/// </summary>
		internal static void SetSeriesChartType<T0>(T0 series, SeriesChartType chartType, char key1, short key2) where T0 : Series
		{
			if ((key2 ^ key1) == 0)
			{
				series.ChartType = chartType;
			}
		}
	}
}
