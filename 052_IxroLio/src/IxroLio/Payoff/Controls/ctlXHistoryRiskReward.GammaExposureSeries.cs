/*
 * Draws horizontal bars on the chart and toggles their visibility. Each bar is a series that runs
 * from X zero to a value at the height of a price. AddPayoffSeries files each bar into one of
 * three lists on seriesState according to its option kind: CALL, NONE or PUT. ClearSeries3 empties
 * those lists again, and each Update*Color method flips the visibility of one list and colours its
 * caption to match. UpdateLabelText reads a bar's length back from a list for a given price.
 */
using calneVo;
using galdaLio.Strategies;
using DataFeed;
using DevComponents.DotNetBar;
using IxroLio.Payoff.Forms;
using IxroLio.Payoff.Resources;
using IxroLio.UI;
using Support;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.Payoff.Controls
{
	public partial class ctlXHistoryRiskReward : AbstractPartControl
	{
		/// <summary>
		/// Returns without drawing when there is no strategy or no payoff template; every colour is
		/// read from that template.
		/// </summary>
		private void AddPayoffSeries(OptionSeries optionSeries, double price, double value)
		{
			if (strategy == null)
				return;
			PayoffChartTemplate template = PayoffTemplateControl.GetPayoffTemplate(strategy, 353, 342);
			if (template == null)
				return;

			Color backColor;
			Color color;
			// NONE bars take one pair of template colours, and CALL and PUT each take their own
			// pair.
			if (optionSeries == OptionSeries.NONE)
			{
				backColor = ctlSimplePayoff.GetPayoffChartColor(template, 'ʼ', 'ʣ');
				color = ctlPortfolioHistoryDataColors.GetTemplateColor(template, 474, 'Ƅ');
			}
			else
			{
				if (optionSeries == OptionSeries.CALL)
					backColor = ColorSettingsPanel.GetTemplateColor(template, 866, 878);
				else
					backColor = ctlPortfolioHistoryDataColors.GetTemplateColor(template, 465, 'Ǝ');

				if (optionSeries == OptionSeries.CALL)
					color = ctlSimplePayoff.GetPayoffChartColor(template, 'ƞ', 'ƾ');
				else
					color = ColorSettingsPanel.GetTemplateColor(template, 278, 283);
			}
			Color borderColor = ctlSimplePayoff.GetPayoffChartColor(template, '*', '4');

			Series series = new Series();
			series.ChartArea = seriesState.chartArea.Name;
			series.XAxisType = AxisType.Secondary;
			series.YAxisType = AxisType.Primary;
			series.ChartType = SeriesChartType.FastLine;
			SetDataPointBorderColors<DataPointCustomProperties>(series, borderColor, 488, 405);
			series.BorderDashStyle = ChartDashStyle.Solid;
			series.BorderWidth = 6;
			series.BackGradientStyle = GradientStyle.HorizontalCenter;
			series.Color = color;
			series.BackSecondaryColor = backColor;
			// The two points share Y, which gives a horizontal segment on the secondary X axis;
			// with value 250 and price 4100, it spans X 0 to 250 at Y 4100.
			series.Points.AddXY(0d, price);
			series.Points.AddXY(value, price);
			// A bar added before the control has loaded stays hidden.
			series.Enabled = isLoaded;
			chart.Series.Add(series);

			// The list chosen here decides which toggle method and which clear loop reach this
			// series; any other option value leaves it on the chart but in no list.
			if (optionSeries == OptionSeries.CALL)
			{
				seriesState.ClearedSeries.Add(series);
			}
			else if (optionSeries == OptionSeries.NONE)
			{
				seriesState.LineSeries.Add(series);
			}
			else if (optionSeries == OptionSeries.PUT)
			{
				seriesState.ActiveSeries.Add(series);
			}
		}

		private void ClearSeries3()
		{
			if (seriesState == null)
				return;

			// Each list is removed from the chart before it is emptied, so a series is never left
			// drawn without being tracked.
			if (seriesState.ClearedSeries != null)
			{
				foreach (Series series in seriesState.ClearedSeries)
					chart.Series.Remove(series);
				seriesState.ClearedSeries.Clear();
			}

			if (seriesState.LineSeries != null)
			{
				foreach (Series series in seriesState.LineSeries)
					chart.Series.Remove(series);
				seriesState.LineSeries.Clear();
			}

			if (seriesState.ActiveSeries != null)
			{
				foreach (Series series in seriesState.ActiveSeries)
					chart.Series.Remove(series);
				seriesState.ActiveSeries.Clear();
			}
		}

		private void UpdateSeriesColor()
		{
			if (seriesState.ClearedSeries == null)
				return;

			// Starts true, so an empty list gives the call colour; otherwise the label follows the
			// last series' new state.
			bool enabled = true;
			foreach (Series series in seriesState.ClearedSeries)
			{
				series.Enabled = !series.Enabled;
				enabled = series.Enabled;
			}
			hintLabel.ForeColor = enabled ? chartContext.CallColor : chartContext.PutColor;
		}

		private void UpdateValueColor()
		{
			if (seriesState.LineSeries == null)
				return;

			bool enabled = true;
			foreach (Series series in seriesState.LineSeries)
			{
				series.Enabled = !series.Enabled;
				enabled = series.Enabled;
			}
			chartContext.FirstCaption.ForeColor = enabled ? chartContext.CallColor : chartContext.PutColor;
		}

		private void UpdateFooterColor()
		{
			if (seriesState.ActiveSeries == null)
				return;

			bool enabled = true;
			foreach (Series series in seriesState.ActiveSeries)
			{
				series.Enabled = !series.Enabled;
				enabled = series.Enabled;
			}
			footerLabel.ForeColor = enabled ? chartContext.CallColor : chartContext.PutColor;
		}

		private static void UpdateLabelText(Label label, List<Series> seriesList, double price, OptionSeries optionSeries)
		{
			if (label == null || seriesList == null)
				return;

			double amount = double.NaN;
			foreach (Series series in seriesList)
			{
				bool found = false;
				double value = double.NegativeInfinity;
				foreach (DataPoint point in series.Points)
				{
					// The difference must be under the smallest positive double, so in practice Y
					// must equal price exactly.
					if (!(Math.Abs(point.YValues[0] - price) < double.Epsilon))
						continue;

					found = true;
					// Skips the start point at X zero so the length comes from the far end of the
					// bar.
					if (Math.Sign(point.XValue) == 0)
						continue;

					if (optionSeries == OptionSeries.CALL || optionSeries == OptionSeries.NONE)
					{
						value = point.XValue;
						break;
					}
					if (optionSeries == OptionSeries.PUT)
					{
						value = Math.Abs(point.XValue);
						break;
					}
				}

				// The first series with any point at this price ends the search; if all its
				// matching points had X zero, the amount is negative infinity.
				if (found)
				{
					amount = value;
					break;
				}
			}

			// NaN means no series reached this price, so the label is blanked.
			if (double.IsNaN(amount))
			{
				label.Text = string.Empty;
				return;
			}
			// Joins the scaled amount, a decoded separator and the price, formatted in the
			// invariant culture.
			label.Text = amount.ToScaledString(1) + ctlChartsCompound.DecodeStringTable(null, 7, 10L, 925478700) + price.ToString(ctlChartsCompound.DecodeStringTable(null, 1, 9L, 925478676), CultureInfo.InvariantCulture);
		}
	}
}
