/*
 * Recolors the strategy chart from the greeks color settings of the view mode last drawn, which
 * are the simulation, realized or history settings on the portfolio view. The chosen settings
 * drive the chart host's foreground and axis colors, two color fields on this part, the
 * background, legend, titles, both chart areas' axes, grids, strip lines and custom labels, and
 * then each series through ApplySeriesLabelColors. Nothing changes when there is no portfolio or
 * view, the mode is unrecognized, or the settings are not PortfolioViewGreeksSettings.
 */
using galdaLio.Portfolio;
using IxroLio.UI;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
	internal sealed partial class StrategyChartPart : AbstractPartControl
	{
		public void ApplyGreeksSettings()
		{
			if (portfolio == null || portfolio.PortfolioView == null)
			{
				return;
			}
			object viewSettings;
			// The mode comes from lastRedrawKind rather than a parameter, so the colors follow
			// whichever mode was last drawn; any other mode value returns with the chart
			// untouched.
			switch (lastRedrawKind)
			{
			case ChartViewMode.Simulation:
				viewSettings = portfolio.PortfolioView.SimulationGreeks;
				break;
			case ChartViewMode.Realized:
				viewSettings = portfolio.PortfolioView.RealizedGreeks;
				break;
			case ChartViewMode.History:
				viewSettings = portfolio.PortfolioView.HistoryGreeks;
				break;
			default:
				return;
			}
			// The view properties are read as object, so this cast also checks the type; a null
			// property or another settings type ends the method with nothing applied.
			PortfolioViewGreeksSettings portfolioViewGreeksSettings = viewSettings as PortfolioViewGreeksSettings;
			if (portfolioViewGreeksSettings == null)
			{
				return;
			}
			Chart chart = chartHost.Chart;
			chartHost.ForegroundColor = portfolioViewGreeksSettings.ForegroundColor;
			primaryColor = portfolioViewGreeksSettings.PrimaryColor;
			chartHost.AxisColor = portfolioViewGreeksSettings.AxisColor;
			secondaryColor = portfolioViewGreeksSettings.SecondaryColor;
			chart.BackColor = portfolioViewGreeksSettings.BackgroundColor;
			chart.BackSecondaryColor = portfolioViewGreeksSettings.SecondaryBackgroundColor;
			// Fixed indexes require at least one legend, two chart areas and a first strip line on
			// area 0's AxisY and area 1's AxisY2, or the indexers throw.
			chart.Legends[0].ForeColor = portfolioViewGreeksSettings.ForegroundColor;
			foreach (Title title in chart.Titles)
			{
				title.ForeColor = portfolioViewGreeksSettings.ForegroundColor;
			}
			// Area 0 is styled on its AxisY and area 1 on its AxisY2; area 1's AxisY is not
			// touched here.
			chart.ChartAreas[0].AxisX.LineColor = portfolioViewGreeksSettings.ForegroundColor;
			chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = portfolioViewGreeksSettings.ForegroundColor;
			chart.ChartAreas[0].AxisX.MajorGrid.LineColor = portfolioViewGreeksSettings.ForegroundColor;
			chart.ChartAreas[1].AxisX.LineColor = portfolioViewGreeksSettings.ForegroundColor;
			chart.ChartAreas[1].AxisX.LabelStyle.ForeColor = portfolioViewGreeksSettings.ForegroundColor;
			chart.ChartAreas[1].AxisX.MajorGrid.LineColor = portfolioViewGreeksSettings.ForegroundColor;
			chart.ChartAreas[0].AxisY.LineColor = portfolioViewGreeksSettings.ForegroundColor;
			chart.ChartAreas[0].AxisY.LabelStyle.ForeColor = portfolioViewGreeksSettings.ForegroundColor;
			chart.ChartAreas[0].AxisY.MajorGrid.LineColor = portfolioViewGreeksSettings.ForegroundColor;
			chart.ChartAreas[1].AxisY2.LineColor = portfolioViewGreeksSettings.ForegroundColor;
			chart.ChartAreas[1].AxisY2.LabelStyle.ForeColor = portfolioViewGreeksSettings.ForegroundColor;
			chart.ChartAreas[1].AxisY2.MajorGrid.LineColor = portfolioViewGreeksSettings.ForegroundColor;
			// These run after the foreground assignments above, so major grid lines end in
			// GridColor; moving them earlier would leave the grids in the foreground color.
			chart.ChartAreas[0].AxisX.MajorGrid.LineColor = portfolioViewGreeksSettings.GridColor;
			chart.ChartAreas[1].AxisX.MajorGrid.LineColor = portfolioViewGreeksSettings.GridColor;
			chart.ChartAreas[0].AxisY.MajorGrid.LineColor = portfolioViewGreeksSettings.GridColor;
			chart.ChartAreas[1].AxisY2.MajorGrid.LineColor = portfolioViewGreeksSettings.GridColor;
			chart.ChartAreas[0].AxisY.StripLines[0].BackColor = portfolioViewGreeksSettings.ForegroundColor;
			chart.ChartAreas[0].AxisY.StripLines[0].BorderColor = portfolioViewGreeksSettings.ForegroundColor;
			chart.ChartAreas[1].AxisY2.StripLines[0].BackColor = portfolioViewGreeksSettings.ForegroundColor;
			chart.ChartAreas[1].AxisY2.StripLines[0].BorderColor = portfolioViewGreeksSettings.ForegroundColor;
			// Only area 0's X-axis custom labels are recolored, and null entries are skipped.
			foreach (CustomLabel customLabel in chart.ChartAreas[0].AxisX.CustomLabels)
			{
				if (customLabel != null)
				{
					customLabel.ForeColor = portfolioViewGreeksSettings.ForegroundColor;
				}
			}
			// Each series gets one greek's color and transparency plus the foreground color,
			// starting with the chart host's delta series.
			ApplySeriesLabelColors(chartHost.DeltaSeries, portfolioViewGreeksSettings.DeltaColor, portfolioViewGreeksSettings.DeltaTransparency, portfolioViewGreeksSettings.ForegroundColor);
			ApplySeriesLabelColors(PrimarySeries, portfolioViewGreeksSettings.ThetaColor, portfolioViewGreeksSettings.ThetaTransparency, portfolioViewGreeksSettings.ForegroundColor);
			ApplySeriesLabelColors(ResultSeries, portfolioViewGreeksSettings.VegaColor, portfolioViewGreeksSettings.VegaTransparency, portfolioViewGreeksSettings.ForegroundColor);
			ApplySeriesLabelColors(chartHost.RhoSeries, portfolioViewGreeksSettings.RhoColor, portfolioViewGreeksSettings.RhoTransparency, portfolioViewGreeksSettings.ForegroundColor);
			// A second pass over this part's own series repeats the delta, theta, vega, rho order
			// of the first four calls.
			ApplySeriesLabelColors(TotalSeries, portfolioViewGreeksSettings.DeltaColor, portfolioViewGreeksSettings.DeltaTransparency, portfolioViewGreeksSettings.ForegroundColor);
			ApplySeriesLabelColors(chartHost.ThetaSeries, portfolioViewGreeksSettings.ThetaColor, portfolioViewGreeksSettings.ThetaTransparency, portfolioViewGreeksSettings.ForegroundColor);
			ApplySeriesLabelColors(chartHost.VegaSeries, portfolioViewGreeksSettings.VegaColor, portfolioViewGreeksSettings.VegaTransparency, portfolioViewGreeksSettings.ForegroundColor);
			ApplySeriesLabelColors(MarginSeries, portfolioViewGreeksSettings.RhoColor, portfolioViewGreeksSettings.RhoTransparency, portfolioViewGreeksSettings.ForegroundColor);
		}
	}
}
