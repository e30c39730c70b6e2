/*
 * Copies the colors in the portfolio view's exposure settings onto the hosted chart: background
 * and border, legend, titles, the axes and grids of both chart areas, each series' fill and
 * border, and all label text. It returns without changing anything when the portfolio, its view or
 * the settings entry is missing. Each series color is set on one series and then copied to its
 * paired series, so the two always match. The chart needs two chart areas, a legend and two
 * titles, because indices 0 and 1 are used directly.
 */
using galdaLio.Portfolio;
using IxroLio.UI;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl : AbstractPartControl
	{
		public void ApplyChartStyles()
		{
			if(chartHost.Portfolio == null)
				return;

			if(chartHost.Portfolio.View == null)
				return;

			// The view is looked up by type, and "as" gives null when the entry is not of that
			// type, which is caught by the check below.
			PortfolioViewExposureSettings settings = chartHost.Portfolio.View[typeof(PortfolioViewExposureSettings)] as PortfolioViewExposureSettings;
			if(settings == null)
				return;

			//
			chartHost.TextColor = settings.ForegroundColor;
			chartHost.LineColor = settings.ForegroundColor;

			Chart chart = chartHost.Chart;
			// The top background color fills the chart and the bottom color draws its border line.
			chart.BackColor = settings.BackgroundTopColor;
			chart.BorderlineColor = settings.BackgroundBottomColor;

			chart.Legends[0].ForeColor = settings.ForegroundColor;
			chart.Titles[0].ForeColor = settings.ForegroundColor;

			//
			ChartArea mainArea = chart.ChartAreas[0];
			ChartArea secondArea = chart.ChartAreas[1];

			mainArea.AxisX.LineColor = settings.ForegroundColor;
			mainArea.AxisX.LabelStyle.ForeColor = settings.ForegroundColor;
			mainArea.AxisX.MajorGrid.LineColor = settings.ForegroundColor;

			secondArea.AxisX.LineColor = settings.ForegroundColor;
			secondArea.AxisX.LabelStyle.ForeColor = settings.ForegroundColor;
			secondArea.AxisX.MajorGrid.LineColor = settings.ForegroundColor;

			mainArea.AxisY.LineColor = settings.ForegroundColor;
			mainArea.AxisY.LabelStyle.ForeColor = settings.ForegroundColor;
			mainArea.AxisY.MajorGrid.LineColor = settings.ForegroundColor;
			mainArea.AxisY.TitleForeColor = settings.ForegroundColor;

			secondArea.AxisY.LineColor = settings.ForegroundColor;
			secondArea.AxisY.LabelStyle.ForeColor = settings.ForegroundColor;
			secondArea.AxisY.MajorGrid.LineColor = settings.ForegroundColor;

			// Minor grid lines take the background color, so they blend into the background rather
			// than show.
			mainArea.AxisX.MinorGrid.LineColor = settings.BackgroundTopColor;
			mainArea.AxisY.MinorGrid.LineColor = settings.BackgroundTopColor;
			secondArea.AxisX.MinorGrid.LineColor = settings.BackgroundTopColor;
			secondArea.AxisY.MinorGrid.LineColor = settings.BackgroundTopColor;

			//
			chartHost.IncomeSeries.BorderColor = settings.IncomeColor;
			// The fill gets the settings alpha while the border stays opaque; for example, a
			// transparency of 64 with pure red gives the ARGB value (64, 255, 0, 0).
			chartHost.IncomeSeries.Color = Color.FromArgb(settings.IncomeTransparency, settings.IncomeColor);

			// The copy has to come after the host series is assigned, or it would take the old
			// colors.
			upperSeries.BorderColor = chartHost.IncomeSeries.BorderColor;
			upperSeries.Color = chartHost.IncomeSeries.Color;

			chartHost.CallSeries.BorderColor = settings.OutcomeColorCall;
			chartHost.CallSeries.Color = Color.FromArgb(settings.OutcomeCallTransparency, settings.OutcomeColorCall);

			middleSeries.BorderColor = chartHost.CallSeries.BorderColor;
			middleSeries.Color = chartHost.CallSeries.Color;

			// Here the local series is set first and the host's put series copies from it, the
			// reverse of the other pairs.
			chartSeries.BorderColor = settings.OutcomeColorPut;
			chartSeries.Color = Color.FromArgb(settings.OutcomePutTransparency, settings.OutcomeColorPut);

			chartHost.PutSeries.BorderColor = chartSeries.BorderColor;
			chartHost.PutSeries.Color = chartSeries.Color;

			chartHost.RiskSeries.BorderColor = settings.RiskColor;
			chartHost.RiskSeries.Color = Color.FromArgb(settings.RiskTransparency, settings.RiskColor);

			histogramSeries.BorderColor = chartHost.RiskSeries.BorderColor;
			histogramSeries.Color = chartHost.RiskSeries.Color;

			//
			chartHost.IncomeSeries.LabelForeColor = chartHost.TextColor;
			chartHost.CallSeries.LabelForeColor = chartHost.TextColor;
			chartSeries.LabelForeColor = chartHost.TextColor;
			upperSeries.LabelForeColor = chartHost.TextColor;
			middleSeries.LabelForeColor = chartHost.TextColor;
			chartHost.PutSeries.LabelForeColor = chartHost.TextColor;
			chartHost.RiskSeries.LabelForeColor = chartHost.TextColor;
			histogramSeries.LabelForeColor = chartHost.TextColor;

			//
			foreach(CustomLabel label in chart.ChartAreas[0].AxisX.CustomLabels)
			{
				if(label != null)
					label.ForeColor = chartHost.TextColor;
			}

			foreach(CustomLabel label in chart.ChartAreas[1].AxisX.CustomLabels)
			{
				if(label != null)
					label.ForeColor = chartHost.TextColor;
			}

			foreach(Title title in chart.Titles)
			{
				if(title != null)
					title.ForeColor = chartHost.TextColor;
			}

			// This runs after the title loop so the dimmed alpha of 32 (about one eighth opacity)
			// is not overwritten.
			chart.Titles[1].ForeColor = Color.FromArgb(32, chartHost.TextColor);
		}
	}
}
