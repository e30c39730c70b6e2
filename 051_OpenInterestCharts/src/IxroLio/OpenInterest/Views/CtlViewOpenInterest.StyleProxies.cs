/*
 * Static helpers that each do one property read, property assignment or method call on a chart,
 * chart area, axis, legend, title, control, type or resource manager, and return its result. They
 * keep no state and do not call one another, so they may be called in any order.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.UI;

namespace IxroLio.OpenInterest.Views
{
	public partial class CtlViewOpenInterest
		: AbstractPartControl
	{
		#region Helpers

		internal static ChartHatchStyle GetBackHatchStyle<T0>(T0 properties, short keyA, short keyB)
			where T0 : DataPointCustomProperties
		{
			return properties.BackHatchStyle;
		}

		internal static void SetLegendItemBorderWidth<T0>(T0 item, int width, char keyA, char keyB)
			where T0 : LegendItem
		{
			item.BorderWidth = width;
		}

		internal static void RecalculateChartAreaAxes<T0>(T0 area, short keyA, short keyB)
			where T0 : ChartArea
		{
			// Recomputes the axis minimum, maximum and intervals from the current series data, so
			// call it after changing points and before reading axis ranges.
			area.RecalculateAxesScale();
		}

		internal static string ConcatToString<T0, T1>(T0 first, T1 second, char keyA, char keyB)
			where T0 : class
			where T1 : class
		{
			// The cast through object throws InvalidCastException for a non-null argument that is
			// not a string; a null passes through, and Concat treats it as empty, so ("Open",
			// null) gives "Open".
			return string.Concat((string)(object)first, (string)(object)second);
		}

		internal static void SuspendControlLayout<T0>(T0 control, short keyA, int keyB)
			where T0 : Control
		{
			// Layout stays deferred until a matching ResumeLayout call on the same control.
			control.SuspendLayout();
		}

		internal static void SetChartBackGradient<T0>(T0 chart, GradientStyle style, short keyA, char keyB)
			where T0 : Chart
		{
			chart.BackGradientStyle = style;
		}

		internal static Grid GetAxisMajorGrid<T0>(T0 axis, int keyA, char keyB)
			where T0 : Axis
		{
			// Returns the axis's own Grid instance, so setting its properties changes the axis
			// directly.
			return axis.MajorGrid;
		}

		internal static void SetAxisTextOrientation<T0>(T0 axis, TextOrientation orientation, int keyA, char keyB)
			where T0 : Axis
		{
			axis.TextOrientation = orientation;
		}

		internal static void SetChartAreaBackGradient<T0>(T0 area, GradientStyle style, int keyA, char keyB)
			where T0 : ChartArea
		{
			area.BackGradientStyle = style;
		}

		internal static void SetLegendAlignment<T0>(T0 legend, StringAlignment alignment, short keyA, short keyB)
			where T0 : Legend
		{
			legend.Alignment = alignment;
		}

		internal static void SetLegendBackColor<T0>(T0 legend, Color color, int keyA, int keyB)
			where T0 : Legend
		{
			legend.BackColor = color;
		}

		internal static void SetTitleAlignment<T0>(T0 title, ContentAlignment alignment, int keyA, char keyB)
			where T0 : Title
		{
			title.Alignment = alignment;
		}

		internal static ToolStripItemCollection GetToolStripItems<T0>(T0 toolStrip, char keyA, char keyB)
			where T0 : ToolStrip
		{
			return toolStrip.Items;
		}

		internal static int GetLargerValue(int first, int second, short keyA, char keyB)
		{
			// Returns the larger value; (-3, 2) gives 2, and equal inputs return that value.
			return Math.Max(first, second);
		}

		internal static string FormatScaledValue(double value, int scale, int keyA, int keyB)
		{
			return value.ToScaledString(scale);
		}

		internal static Assembly GetTypeAssembly<T0>(T0 type, short keyA, int keyB)
			where T0 : Type
		{
			return type.Assembly;
		}

		internal static string GetLocalizedString<T0, T1, T2>(T1 manager, T0 name, T2 culture, short keyA, char keyB)
			where T0 : class
			where T1 : ResourceManager
			where T2 : CultureInfo
		{
			// GetString returns null when no resource has that name, and a null culture falls back
			// to the current UI culture.
			return manager.GetString((string)(object)name, culture);
		}

		#endregion
	}
}
