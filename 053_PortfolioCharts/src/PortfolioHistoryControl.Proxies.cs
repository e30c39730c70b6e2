using System.Security;

namespace PortfolioCharts
{
	internal sealed partial class PortfolioHistoryControl : IxroLio.UI.AbstractPartControl
	{
		private global::System.Windows.Forms.Control hostControl;

		private global::System.Windows.Forms.Label statusLabel;

		private global::System.Windows.Forms.Timer refreshTimer;

		private global::System.Windows.Forms.SaveFileDialog saveDialog;

		[SecuritySafeCritical]
		static PortfolioHistoryControl() {
			SimulationOptions.RegisterResourceResolver();
		}

		[SecuritySafeCritical]
		internal static int GetExitCode<T>(T process, int key1, short key2) where T : global::System.Diagnostics.Process {
			// The exit code is read only when key1 XOR key2 equals 28, for example 0 and 28. Any
			// other pair returns 9 without touching the process, so 9 cannot be told apart from a
			// real exit code of 9.
			if ((key1 ^ key2) - 28 == 0)
			{
				return process.ExitCode;
			}
			return 9;
		}

		[SecuritySafeCritical]
		internal static global::System.Globalization.CultureInfo GetInvariantCulture(char key1, char key2) {
			if ((key1 ^ key2) - 8 == 0)
			{
				return global::System.Globalization.CultureInfo.InvariantCulture;
			}
			// Callers must handle null here; a mismatched pair never falls back to the current
			// culture.
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetColumnHeaderText<TText, TColumn>(TColumn column, TText text, char key1, char key2) where TText : class where TColumn : global::DevComponents.DotNetBar.SuperGrid.GridColumn {
			// The setters below change nothing on a mismatched pair and give no error. Here a
			// non-string text becomes a null header through the as cast.
			if ((key1 ^ key2) - 71 == 0)
			{
				column.HeaderText = text as string;
			}
		}

		[SecuritySafeCritical]
		internal static global::Nevron.GraphicsCore.NStrokeStyle GetBorderStrokeStyle<T>(T rulerStyle, int key1, char key2) where T : global::Nevron.Chart.NRulerStyle {
			if ((key1 ^ key2) - 61 == 0)
			{
				return rulerStyle.BorderStyle;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void InvalidateControl<T>(T control, short key1, short key2) where T : global::System.Windows.Forms.Control {
			// Unlike the other helpers, a mismatched pair still acts on the control. A match
			// suspends layout, which needs a later ResumeLayout, and any other pair invalidates
			// the control instead.
			if ((key2 ^ key1) - 86 == 0)
			{
				control.SuspendLayout();
			}
			else
			{
				control.Invalidate();
			}
		}

		[SecuritySafeCritical]
		internal static void SetInputKeys<T>(T chart, global::System.Windows.Forms.Keys[] keys, char key1, char key2) where T : global::Nevron.Chart.WinForm.NChartControl {
			if ((key2 ^ key1) - 19 == 0)
			{
				chart.InputKeys = keys;
			}
		}

		[SecuritySafeCritical]
		internal static void SetControlTag<T, TValue>(T control, TValue value, char key1, int key2) where T : global::System.Windows.Forms.Control {
			if ((key2 ^ key1) - 88 == 0)
			{
				control.Tag = value;
			}
		}

		[SecuritySafeCritical]
		internal static bool HasStrategyAlerts<T>(T context, short key1, char key2) where T : galdaLio.Strategies.StrategyContext {
			// The XOR result picks the member. A difference of 0 reads Suspended, a difference of
			// 1 reads HasQuickAlerts, and every other pair reports false.
			switch ((key2 ^ key1) - 21)
			{
			case 0:
				return context.Suspended;
			case 1:
				return context.HasQuickAlerts;
			default:
				return false;
			}
		}

		[SecuritySafeCritical]
		internal static global::System.Windows.Forms.DataVisualization.Charting.StripLinesCollection GetStripLines<T>(T axis, short key1, short key2) where T : global::System.Windows.Forms.DataVisualization.Charting.Axis {
			if ((key1 ^ key2) - 93 == 0)
			{
				return axis.StripLines;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static void SetCellType<T>(T cell, global::System.Windows.Forms.DataVisualization.Charting.LegendCellType cellType, char key1, int key2) where T : global::System.Windows.Forms.DataVisualization.Charting.LegendCell {
			if ((key2 ^ key1) - 63 == 0)
			{
				cell.CellType = cellType;
			}
		}

		[SecuritySafeCritical]
		internal static global::System.Drawing.Color CreateColor(int alpha, int red, int green, int blue, int key1, int key2) {
			if ((key2 ^ key1) - 4 == 0)
			{
				return global::System.Drawing.Color.FromArgb(alpha, red, green, blue);
			}
			// A mismatched pair returns default(Color), which is Color.Empty, not a colour built
			// from the given channels.
			return default(global::System.Drawing.Color);
		}

		[SecuritySafeCritical]
		internal static void SetAutoMode<T>(T position, bool auto, int key1, int key2) where T : global::System.Windows.Forms.DataVisualization.Charting.ElementPosition {
			if ((key1 ^ key2) - 105 == 0)
			{
				position.Auto = auto;
			}
		}

		[SecuritySafeCritical]
		internal static int GetPointIndex<T>(T hitTest, short key1, char key2) where T : global::System.Windows.Forms.DataVisualization.Charting.HitTestResult {
			if ((key1 ^ key2) - 71 == 0)
			{
				return hitTest.PointIndex;
			}
			// A mismatched pair returns 12, not -1, so callers cannot use the result to tell a
			// real point index from a failed guard.
			return 12;
		}

		[SecuritySafeCritical]
		internal static void SetCheckValue<TValue, TCheckBox>(TCheckBox checkBox, TValue value, short key1, int key2) where TCheckBox : global::DevComponents.DotNetBar.Controls.CheckBoxX {
			if ((key1 ^ key2) - 76 == 0)
			{
				checkBox.CheckValue = value;
			}
		}

		[SecuritySafeCritical]
		internal static object GetTag<T>(T element, int key1, int key2) where T : global::DevComponents.DotNetBar.SuperGrid.GridElement {
			if ((key1 ^ key2) - 37 == 0)
			{
				return element.Tag;
			}
			return null;
		}

		[SecuritySafeCritical]
		internal static int GetCurrentValue2<T>(T cell, char key1, short key2) where T : global::beeUI.ColorGridCell {
			if ((key2 ^ key1) - 104 == 0)
			{
				return cell.GetCurrentValue();
			}
			// A mismatched pair returns 10 without calling GetCurrentValue on the cell.
			return 10;
		}
	}
}
