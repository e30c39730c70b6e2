/*
 * Copies the colors of the portfolio's exposure view settings onto the hosted chart: the chart's
 * fore and back colors, legend and title text, axis lines, labels and tick marks, major grids,
 * series fills and borders, data labels and custom axis labels. It returns without changing
 * anything when there is no portfolio, no view settings, or exposure settings of another type. The
 * series are styled in pairs: the second series of each pair copies the colors just given to the
 * first, so both draw alike.
 */
using System.Drawing;
using System.Windows.Forms;

using galdaLio;
using galdaLio.Portfolio;
using calneVo;
using IxroLio.UI;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    /// <summary>
    /// Controllo per l'analisi di portafoglio.
    /// </summary>
    internal sealed partial class PortfolioChartControl : AbstractPartControl
    {
		#region Instance Members

		/// <summary>
		/// Applica ai grafici i colori delle impostazioni di esposizione del portafoglio.
		/// </summary>
		public void ApplyExposureSettings()
		{
			// Both guards return silently, so the chart keeps whatever colors it already had.
			if (chartHost.Portfolio == null)
				return;
			galdaLio.Portfolio.PortfolioViewSettings viewSettings = chartHost.Portfolio.ViewSettings;
			if (viewSettings == null)
				return;

			object settings;
			galdaLio.Portfolio.PortfolioViewExposureSettings exposure;
			
			settings = viewSettings.ExposureSettings;

			// The type test is also false for a null value, so missing exposure settings are
			// skipped in the same way as the earlier guards.
			if (settings is galdaLio.Portfolio.PortfolioViewExposureSettings)
			{
				exposure = settings as galdaLio.Portfolio.PortfolioViewExposureSettings;

				// Both fields receive the label color, not the grid color. gridColor is the value
				// later given to every data label and custom axis label.
				gridColor = exposure.XLabelColor;
				altLabelColor = exposure.XLabelColor;

				chartHost.Chart.ForeColor = exposure.GridColor;
				chartHost.Chart.BackColor = exposure.ColorBackground;
				// The code indexes legend 0, title 0 and chart areas 0 and 1, so the chart must
				// already hold at least one legend, one title and two chart areas.
				chartHost.Chart.Legends[0].ForeColor = exposure.XLabelColor;
				chartHost.Chart.Titles[0].ForeColor = exposure.XLabelColor;

				chartHost.Chart.ChartAreas[0].AxisX.LineColor = exposure.XLabelColor;
				chartHost.Chart.ChartAreas[0].AxisX.LabelStyle.ForeColor = exposure.XLabelColor;
				chartHost.Chart.ChartAreas[0].AxisX.MajorTickMark.LineColor = exposure.XLabelColor;

				chartHost.Chart.ChartAreas[1].AxisX.LineColor = exposure.XLabelColor;
				chartHost.Chart.ChartAreas[1].AxisX.LabelStyle.ForeColor = exposure.XLabelColor;
				chartHost.Chart.ChartAreas[1].AxisX.MajorTickMark.LineColor = exposure.XLabelColor;

				chartHost.Chart.ChartAreas[0].AxisY.LineColor = exposure.XLabelColor;
				chartHost.Chart.ChartAreas[0].AxisY.LabelStyle.ForeColor = exposure.XLabelColor;
				chartHost.Chart.ChartAreas[0].AxisY.MajorTickMark.LineColor = exposure.XLabelColor;
				chartHost.Chart.ChartAreas[0].AxisY.TitleForeColor = exposure.XLabelColor;

				// In the second area the values sit on the secondary Y axis, so AxisY2 is styled
				// there instead of AxisY.
				chartHost.Chart.ChartAreas[1].AxisY2.LineColor = exposure.XLabelColor;
				chartHost.Chart.ChartAreas[1].AxisY2.LabelStyle.ForeColor = exposure.XLabelColor;
				chartHost.Chart.ChartAreas[1].AxisY2.MajorTickMark.LineColor = exposure.XLabelColor;

				chartHost.Chart.ChartAreas[0].AxisX.MajorGrid.LineColor = exposure.GridColor;
				chartHost.Chart.ChartAreas[0].AxisY.MajorGrid.LineColor = exposure.GridColor;
				chartHost.Chart.ChartAreas[1].AxisX.MajorGrid.LineColor = exposure.GridColor;
				chartHost.Chart.ChartAreas[1].AxisY2.MajorGrid.LineColor = exposure.GridColor;

				chartHost.IncomeSeries.BorderColor = exposure.IncomeColor;
				// FromArgb uses the transparency as the alpha, from 0 (invisible) to 255 (opaque).
				// For example, 64 gives a fill about a quarter opaque. A value outside that range
				// makes FromArgb throw an ArgumentException.
				chartHost.IncomeSeries.Color = Color.FromArgb(exposure.IncomeTransparency, exposure.IncomeColor);

				// These lines copy the income colors set just above, so they must stay after them.
				CurveSeries.BorderColor = chartHost.IncomeSeries.BorderColor;
				CurveSeries.Color = chartHost.IncomeSeries.Color;

				primarySeries.BorderColor = exposure.OutcomeColorCall;
				primarySeries.Color = Color.FromArgb(exposure.OutcomeCallTransparency, exposure.OutcomeColorCall);

				BandSeries.BorderColor = primarySeries.BorderColor;
				BandSeries.Color = primarySeries.Color;

				ReferenceSeries.BorderColor = exposure.OutcomeColorPut;
				ReferenceSeries.Color = Color.FromArgb(exposure.OutcomePutTransparency, exposure.OutcomeColorPut);

				marketSeries.BorderColor = ReferenceSeries.BorderColor;
				marketSeries.Color = ReferenceSeries.Color;

				chartHost.RiskSeries.BorderColor = exposure.RiskColor;
				chartHost.RiskSeries.Color = Color.FromArgb(exposure.RiskTransparency, exposure.RiskColor);

				chartHost.RiskBandSeries.BorderColor = chartHost.RiskSeries.BorderColor;
				chartHost.RiskBandSeries.Color = chartHost.RiskSeries.Color;

				chartHost.IncomeSeries.LabelForeColor = gridColor;
				primarySeries.LabelForeColor = gridColor;

				ReferenceSeries.LabelForeColor = gridColor;
				CurveSeries.LabelForeColor = gridColor;

				BandSeries.LabelForeColor = gridColor;
				marketSeries.LabelForeColor = gridColor;

				chartHost.RiskSeries.LabelForeColor = gridColor;
				chartHost.RiskBandSeries.LabelForeColor = gridColor;

				// Null entries in the custom label collections are skipped.
				foreach (CustomLabel customLabel in chartHost.Chart.ChartAreas[0].AxisX.CustomLabels)
				{
					if (customLabel != null)
						customLabel.ForeColor = gridColor;
				}
				
				foreach (CustomLabel customLabel in chartHost.Chart.ChartAreas[1].AxisX.CustomLabels)
				{
					if (customLabel != null)
						customLabel.ForeColor = gridColor;
				}
			}
		}

		#endregion Instance Members 
	}
}
