/*
 * Builds and resets the label grid that sits beside the real-time price chart, keeps the chart's
 * axis ranges in order, and saves the chart as a PNG. BuildLayout clears the grid through
 * ClearLayout and then fills it with AddLabel: row 0 holds headings and row 1 holds the status
 * label and one value label per enabled series. It records those value labels in
 * realTimeView.SeriesLabels so that ClearSeriesLabels can later blank them. ApplyAxisRanges and
 * SaveChartImage both work on the same realTimeView chart.
 */
using IxroLio.UI;
using beeUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace VolatilityCharts
{
	internal sealed partial class RealTimeVolatilityPanel : AbstractPartControl
	{
		private void ClearSeriesLabels()
		{
			foreach (KeyValuePair<Series, Label> kvp in realTimeView.SeriesLabels)
			{
				if (kvp.Value == null) continue;
				// Labels for which this check returns true keep their current text.
				if (IxroLio.Volatility.Resources.CtlSkewness.IsControlUsable(kvp.Value, '\u0081', 179)) continue;
				kvp.Value.Text = string.Empty;
			}
		}

		private void ClearLayout()
		{
			// The controls are copied to a list first, because removing them while enumerating
			// layoutPanel.Controls would change the collection during the loop.
			List<Control> controls = new List<Control>();
			foreach (Control control in layoutPanel.Controls)
				controls.Add(control);
			foreach (Control control in controls)
				layoutPanel.Controls.Remove(control);
			// Drops the references to the removed labels so that nothing keeps writing to controls
			// that are no longer on the panel.
			realTimeView.StatusLabel = null;
			realTimeView.SeriesLabels.Clear();
		}

		private Label AddLabel(string text, int row, int column, Color color, FontStyle style = FontStyle.Regular)
		{
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.ForeColor = color;
			label.Text = text;
			// A new Font is built only for a non-regular style, so regular labels keep the
			// inherited font.
			if (style != FontStyle.Regular) label.Font = new Font(label.Font, style);
			layoutPanel.Controls.Add(label, column, row);
			return label;
		}

		private void BuildLayout()
		{
			ClearLayout();

			int seriesCount = 0;
			foreach (Series series in realTimeView.PriceChart.Series)
			{
				if (series == null) continue;
				if (!series.Enabled) continue;
				seriesCount++;
			}
			// With no enabled series the grid stays empty, because ClearLayout has already run.
			if (seriesCount < 1) return;

			// The extra column is column 0, which holds the heading and the status label.
			seriesCount++;
			float columnWidth = 100f / seriesCount;
			layoutPanel.ColumnCount = seriesCount;
			layoutPanel.ColumnStyles.Clear();
			layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, columnWidth));
			float usedWidth = 0f;
			for (int column = 1; column < seriesCount; column++)
			{
				layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, columnWidth));
				usedWidth += columnWidth;
			}
			// Column 0 takes whatever percentage is left so the widths add up to exactly 100. For
			// example, two series give three columns of 33.333…, and column 0 gets 100 − 66.666… .
			layoutPanel.ColumnStyles[0].Width = 100f - usedWidth;

			AddLabel(IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289762137, 2, 15), 0, 0, realTimeView.LineColor, FontStyle.Regular);

			int labelColumn = 1;
			foreach (Series series in realTimeView.PriceChart.Series)
			{
				if (series == null) continue;
				if (!series.Enabled) continue;
				AddLabel(series.Name, 0, labelColumn++, realTimeView.LineColor, FontStyle.Regular);
			}

			realTimeView.StatusLabel = AddLabel(string.Empty, 1, 0, realTimeView.LineColor, FontStyle.Bold);

			labelColumn = 1;
			// Palette colors are applied before series.Color is read so that each value label
			// takes the color its series is drawn with.
			realTimeView.PriceChart.ApplyPaletteColors();
			// This loop uses the same null and Enabled filter as the name loop, so each value
			// label sits under its series name.
			foreach (Series series in realTimeView.PriceChart.Series)
			{
				if (series == null) continue;
				if (!series.Enabled) continue;
				Label valueLabel = AddLabel(string.Empty, 1, labelColumn++, series.Color, FontStyle.Bold);
				realTimeView.SeriesLabels.Add(series, valueLabel);
			}
		}

		public void ApplyAxisRanges()
		{
			// Swaps the two values so that lastAxisValue is never above LowPrice.
			if (lastAxisValue > realTimeView.LowPrice)
			{
				double swap = lastAxisValue;
				lastAxisValue = realTimeView.LowPrice;
				realTimeView.LowPrice = swap;
			}
			// Swaps the two values so that HighPrice is never above OpenPrice before they are
			// applied to the axes.
			if (realTimeView.HighPrice > realTimeView.OpenPrice)
			{
				double swap = realTimeView.HighPrice;
				realTimeView.HighPrice = realTimeView.OpenPrice;
				realTimeView.OpenPrice = swap;
			}
			IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.SetAxisRange(realTimeView.PriceChart.ChartAreas[0].AxisX, lastAxisValue, '\u029C', 681);
			IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.SetAxisRange(realTimeView.PriceChart.ChartAreas[0].AxisX, realTimeView.LowPrice, '\u0386', 944);
			IxroLio.Volatility.Controls.Views.CtlSkewnessSimplifiedView.SetAxisRange(IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetChartAxis(realTimeView.PriceChart.ChartAreas[0], 181, 178), realTimeView.HighPrice, '\u0310', 805);
			IxroLio.Volatility.Controls.Comparison.CtlHistoricalImpliedComparison.GetChartAxis(realTimeView.PriceChart.ChartAreas[0], 408, 415).Maximum = realTimeView.OpenPrice;
			// A NaN baseline leaves Average as it is. The same rule governs ClosePrice and Spread
			// below.
			if (!double.IsNaN(lastBaseline))
				realTimeView.Average = lastBaseline;
			if (!double.IsNaN(realTimeView.ClosePrice))
				realTimeView.Spread = realTimeView.ClosePrice;
		}

		public void SaveChartImage()
		{
			DateTime timestamp = UiPropertyHelpers.GetTimestamp(495, 435);
			string fileName = IxroLio.Volatility.Resources.ctlImpliedRealTime.BuildText(289761671, 5, 9)
				+ timestamp.ToString(IxroLio.Volatility.Properties.Resources.LookupString(4, null, 684263610, typeof(IxroLio.Volatility.Controls.Charts.ctlImpliedCompare.ChartLoader)));
			if (strategy != null)
			{
				string strategyName = IxroLio.Volatility.Resources.CtlRealTimeImpliedVolatility.GetStrategyName(strategy, 104, 54);
				// A non-empty strategy name replaces the whole default name, so the timestamp is
				// then left out.
				if (!string.IsNullOrEmpty(strategyName))
					fileName = strategyName + IxroLio.Volatility.Resources.CtlHistoricalImpliedComparison.DecodeString(null, 1, 1604672983);
			}
			string path = Globals.SaveDialog(StringTable.LookupString(15L, 6, 1668619018, null), Global.imagesFolder, fileName);
			// An empty or null path from the dialog ends the method without saving.
			if (string.IsNullOrEmpty(path)) return;
			realTimeView.PriceChart.SaveImage(path, ImageFormat.Png);
		}
	}
}
