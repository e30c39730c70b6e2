/*
 * Routes chart, data source, settings, legend, axis, grid and series change events to color and
 * strip-line updates of the control. Each Changed and Reset handler pair calls the same method, so
 * a reset reapplies colors exactly as a change does. Grid events toggle strip lines, while series
 * events refresh them. AddRiskRewardStripLine builds a translucent band on the first chart area's
 * X axis and records it in seriesState.StripLines.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using IxroLio.UI;
using Support;
using System.Linq.Expressions;
using DevComponents.DotNetBar.Metro;

namespace IxroLio.Payoff.Controls
{
	public partial class ctlXHistoryRiskReward : AbstractPartControl
	{
		private void OnSendWindowMessage(object sender, EventArgs e)
		{
			// Sends the control's own window handle; nothing from the event arguments is used.
			ctlComparisonPayoff.SendWindowMessage(HWND, 11027u, IntPtr.Zero, IntPtr.Zero, 393, '\u0195');
		}

		private void OnChartSizeChanged(object sender, EventArgs e)
		{
			UpdatePrimaryForeColor();
		}

		private void OnChartPaddingChanged(object sender, EventArgs e)
		{
			UpdatePrimaryForeColor();
		}

		private void OnDataSourceChanged(object sender, EventArgs e)
		{
			UpdateSecondaryForeColor();
		}

		private void OnDataSourceReset(object sender, EventArgs e)
		{
			UpdateSecondaryForeColor();
		}

		private void OnSettingsChanged(object sender, EventArgs e)
		{
			UpdateSeriesColor();
		}

		private void OnSettingsReset(object sender, EventArgs e)
		{
			UpdateSeriesColor();
		}

		private void OnLegendChanged(object sender, EventArgs e)
		{
			UpdateValueColor();
		}

		private void OnLegendReset(object sender, EventArgs e)
		{
			UpdateValueColor();
		}

		private void OnAxisChanged(object sender, EventArgs e)
		{
			UpdateFooterColor();
		}

		private void OnAxisReset(object sender, EventArgs e)
		{
			UpdateFooterColor();
		}

		private void OnGridChanged(object sender, EventArgs e)
		{
			ToggleStripLines();
		}

		private void OnSeriesChanged(object sender, EventArgs e)
		{
			RefreshStripLines();
		}

		private void OnGridReset(object sender, EventArgs e)
		{
			ToggleStripLines();
		}

		private void OnSeriesReset(object sender, EventArgs e)
		{
			RefreshStripLines();
		}

		/// <summary>
		/// Alpha 128 gives a half-opaque shade of the color and alpha 48 a fainter one, with RGB
		/// unchanged; for example, opaque red becomes (128,255,0,0) and (48,255,0,0).
		/// </summary>
		private void AddRiskRewardStripLine(int offset, int width, System.Drawing.Color color, int tag)
		{
			Color col1, col2;

			col1 = Color.FromArgb(128, color);
			col2 = Color.FromArgb(48, color);

			StripLine stripLine = new StripLine()
			{
				StripWidth      = width,
				IntervalOffset  = offset,

				BackGradientStyle   = GradientStyle.VerticalCenter,

				BorderDashStyle = ChartDashStyle.Solid,
				BorderWidth     = 0,

				Tag = new Tuple<int, int>(offset, tag)
			};

			SetStripLineColor(stripLine, col2, 944, 966);
			ctlComparisonPayoff.ApplyStripLineColor(stripLine, col1, '\u001D', 'k');
			ctlComparisonPayoff.ApplyStripLineColor(stripLine, chartContext.CallColor, '\u0166', '\u0111');
			stripLine.BorderColor = ColorSettingsControl.ResolveSeriesColor(657, 689);

			// Adding to both the axis and seriesState keeps the tracked list matching what the
			// chart draws.
			this.chart.ChartAreas[0].AxisX.StripLines.Add(stripLine);
			
			seriesState.StripLines.Add(stripLine);
		}
	}
}
