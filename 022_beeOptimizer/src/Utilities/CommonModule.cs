/*
 * Static helpers that read or set one property each on WinForms, chart and ribbon controls, plus
 * formatting, rounding and parsing of doubles. The methods keep no shared state, so they can be
 * called in any order. The nested class groups a panel with its labels so they can be passed
 * around as one object.
 */
using System;

namespace beeOptimizer.Utilities
{
    [global::Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal sealed class CommonModule
    {
		public static string FormatDouble(double value, string format, DoubleToStringNaNSymbol nanSymbol)
		{
			// A NaN value is not formatted; the name of nanSymbol is returned instead. For
			// example, 1.234 with "F2" gives "1.23" in the current culture.
			return (!double.IsNaN(value)) ? value.ToString(format) : nanSymbol.ToString();
		}

		public static double RoundDouble(double value, int digits)
		{
			// Math.Round rounds midpoints to even, so 2.5 with 0 digits gives 2. A digits value
			// outside 0 to 15 throws ArgumentOutOfRangeException.
			return Math.Round(value, digits);
		}

		internal static void SetPredefinedButtons(Nevron.UI.WinForm.Controls.NTaskDialog dialog, Nevron.UI.WinForm.Controls.TaskDialogButtons buttons)
		{
			dialog.PredefinedButtons = buttons;
		}

		internal static DevComponents.DotNetBar.ColorEx GetItemStyleColor(DevComponents.DotNetBar.ItemStyle style, int property)
		{
			object color;
			// Codes 0, 1 and 2 select BackColor2, BorderColor and ForeColor. Any other code yields
			// null.
			switch (property)
			{
				case 0:
					color = style.BackColor2;
					break;
				case 1:
					color = style.BorderColor;
					break;
				case 2:
					color = style.ForeColor;
					break;
				default:
					color = null;
					break;
			}
			// The as cast gives null when the selected value is not a ColorEx.
			return color as DevComponents.DotNetBar.ColorEx;
		}

		internal static void SetSplitterTabStop(System.Windows.Forms.Splitter splitter, bool tabStop)
		{
			splitter.TabStop = tabStop;
		}

		internal static void SetChartInputKeys(Nevron.Chart.WinForm.NChartControl chart, System.Windows.Forms.Keys[] keys)
		{
			chart.InputKeys = keys;
		}

		internal static DevComponents.DotNetBar.ElementStyle GetRibbonBackgroundStyle(DevComponents.DotNetBar.RibbonControl ribbon)
		{
			return ribbon.BackgroundStyle;
		}

		internal static void SetButtonStyle(DevComponents.DotNetBar.ButtonItem button, DevComponents.DotNetBar.eButtonStyle style)
		{
			button.ButtonStyle = style;
		}

		internal static Nevron.Chart.NDocument GetChartDocument(Nevron.Chart.WinForm.NChartControl chart)
		{
			return chart.Document;
		}

		internal static void SetValueShownAsLabel(System.Windows.Forms.DataVisualization.Charting.DataPointCustomProperties point, bool shown)
		{
			point.IsValueShownAsLabel = shown;
		}

		internal static System.Windows.Forms.DataVisualization.Charting.LegendItemsCollection GetLegendCustomItems(System.Windows.Forms.DataVisualization.Charting.Legend legend)
		{
			return legend.CustomItems;
		}

		internal static System.Windows.Forms.DataVisualization.Charting.Cursor GetCursorX(System.Windows.Forms.DataVisualization.Charting.ChartArea area)
		{
			return area.CursorX;
		}

		internal static void SelectRibbonTab(DevComponents.DotNetBar.RibbonControl ribbon, DevComponents.DotNetBar.RibbonTabItem tab)
		{
			ribbon.SelectedRibbonTabItem = tab;
		}

		internal static object GetSelectedComboItem(DevComponents.DotNetBar.ComboBoxItem comboBox)
		{
			return comboBox.SelectedItem;
		}

		internal static void SetLabelAutoSize(DevComponents.Instrumentation.LabelLayout layout, bool autoSize)
		{
			layout.AutoSize = autoSize;
		}

		internal static bool TryParseDouble(string text, ref double value)
		{
			// The caller's variable is overwritten even when parsing fails, in which case it
			// becomes 0 and false is returned. Parsing uses the current culture.
			return double.TryParse(text, out value);
		}

		/// <summary>
		/// Fields are only references and start as null until the caller assigns them.
		/// </summary>
		internal sealed class LabelPanelControls
		{
			internal beeUI.beeTableLayoutPanel Panel;

			internal System.Windows.Forms.Label HeaderLabel;

			internal DevComponents.DotNetBar.LabelX FirstLabel;

			internal DevComponents.DotNetBar.LabelX SecondLabel;

			internal DevComponents.DotNetBar.LabelX ThirdLabel;

			internal LabelPanelControls()
			{
			}
		}
	}
}
