/*
 * Draws horizontal reference lines for call or put series and tracks them in two lists on
 * seriesState: AreaSeries for calls and PointSeries for puts. BuildSeries adds and registers a
 * line, and ClearSeries2 removes every tracked line from the chart and empties both lists. The two
 * Update methods flip the visibility of one list and recolour a label to match. UpdateLabelText
 * builds label text from the first series with a point at a given Y.
 */
using calneVo;
using IxroLio.Payoff.Resources;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using System.Windows.Forms;
using DataFeed;
using Support;


namespace IxroLio.Payoff.Controls;

public partial class ctlXHistoryRiskReward : AbstractPartControl
{
	/// <summary>
	/// Adds a two-point line at height m from X = 0 to X = x on the secondary X axis. e picks the
	/// colours and the list the line joins. Nothing is drawn without a strategy and payoff
	/// template.
	/// </summary>
	private void BuildSeries(OptionSeries e, double m, double x)
	{
		if (strategy == null)
		{
			return;
		}
		if (strategy.PayoffTemplate == null)
		{
			return;
		}
		Color backSecondaryColor;
		if (e == OptionSeries.CALL)
		{
			backSecondaryColor = ColorSettingsPanel.GetTemplateColor(strategy.PayoffTemplate, 628, 637);
		}
		else
		{
			backSecondaryColor = ctlSimplePayoff.GetPayoffChartColor(strategy.PayoffTemplate, 'Ϩ', 'ϵ');
		}
		Color seriesColor;
		if (e == OptionSeries.CALL)
		{
			seriesColor = ColorSettingsPanel.GetTemplateColor(strategy.PayoffTemplate, 20, 31);
		}
		else
		{
			seriesColor = ColorSettingsPanel.GetTemplateColor(strategy.PayoffTemplate, 409, 403);
		}
		Color borderColor = ctlSimplePayoff.GetPayoffChartColor(strategy.PayoffTemplate, 'ƫ', 'Ƶ');
		Series series = new Series();
		series.ChartArea = seriesState.chartArea.Name;
		series.XAxisType = AxisType.Secondary;
		series.YAxisType = AxisType.Primary;
		series.ChartType = SeriesChartType.FastLine;
		SetDataPointBorderColors(series, borderColor, 927, 994);
		series.BorderDashStyle = ChartDashStyle.Solid;
		series.BorderWidth = 6;
		series.BackGradientStyle = GradientStyle.HorizontalCenter;
		series.Color = seriesColor;
		series.BackSecondaryColor = backSecondaryColor;
		series.Points.AddXY(0.0, m);
		series.Points.AddXY(x, m);
		// New lines start visible only while hasPendingUpdate is true.
		series.Enabled = hasPendingUpdate;
		chart.Series.Add(series);
		// The list chosen here decides which toggle method later shows or hides this line.
		if (e == OptionSeries.CALL)
		{
			seriesState.AreaSeries.Add(series);
		}
		else
		{
			seriesState.PointSeries.Add(series);
		}
	}

	/// <summary>
	/// Each tracked series is taken off the chart before its list is cleared, so no line stays
	/// drawn without a list entry.
	/// </summary>
	private void ClearSeries2()
	{
		if (seriesState == null)
		{
			return;
		}
		if (seriesState.AreaSeries != null)
		{
			foreach (object current in seriesState.AreaSeries)
			{
				chart.Series.Remove(current as Series);
			}
			seriesState.AreaSeries.Clear();
		}
		if (seriesState.PointSeries != null)
		{
			foreach (Series item in seriesState.PointSeries)
			{
				chart.Series.Remove(item);
			}
			seriesState.PointSeries.Clear();
		}
	}

	private void UpdatePrimaryForeColor()
	{
		if (seriesState.AreaSeries == null)
		{
			return;
		}
		// The colour follows the last series toggled. With an empty list, flag stays true and
		// CallColor is used.
		bool flag = true;
		foreach (Series current in seriesState.AreaSeries)
		{
			current.Enabled = !current.Enabled;
			flag = current.Enabled;
		}
		emptyLabel.ForeColor = (flag ? chartContext.CallColor : chartContext.PutColor);
	}

	private void UpdateSecondaryForeColor()
	{
		if (seriesState.PointSeries == null)
		{
			return;
		}
		bool flag = true;
		foreach (Series current in seriesState.PointSeries)
		{
			current.Enabled = !current.Enabled;
			flag = current.Enabled;
		}
		chartContext.TopLabel.ForeColor = (flag ? chartContext.CallColor : chartContext.PutColor);
	}

	/// <summary>
	/// Takes X from the first series holding a point whose Y equals value.
	/// </summary>
	private static void UpdateLabelText(Label label, List<Series> seriesList, double value)
	{
		if (label == null)
		{
			return;
		}
		if (seriesList == null)
		{
			return;
		}
		double item = double.NaN;
		foreach (Series current in seriesList)
		{
			bool flag = false;
			double num = double.NegativeInfinity;
			foreach (DataPoint point in current.Points)
			{
				// Because the tolerance is double.Epsilon, only an exact match counts in practice.
				if (!(Math.Abs(point.YValues[0] - value) < double.Epsilon))
				{
					continue;
				}
				flag = true;
				// A matched point with a sign result of 0 is skipped. If every match is skipped,
				// item becomes NegativeInfinity rather than NaN, so the label is still written.
				if (GetSign(ReadPointXValue(point, 907, 'κ'), '˼', 737) == 0)
				{
					continue;
				}
				num = Math.Abs(ReadPointXValue(point, 886, '͇'));
				break;
			}
			if (flag)
			{
				item = num;
				break;
			}
		}
		// NaN means no series had a matching point, so the label is cleared.
		if (double.IsNaN(item))
		{
			label.Text = string.Empty;
			return;
		}
		label.Text = item.ToScaledString(1) + ctlChartsCompound.DecodeStringTable(null, 5, 6L, 925478702) + value.ToString(ctlChartsCompound.DecodeStringTable(null, 2, 5L, 925478679), CultureInfo.InvariantCulture);
	}
}
