/*
 * Switches the chart between three display modes by toggling legends, line widths and which series
 * are visible, and turns the visible series back into a bit set of series flags. ApplyChartMode
 * writes each series' enabled state and the info panel's mode. BuildSeriesFlags reads that same
 * enabled state, filtered by the DrawingMode property, so both methods must name the same series
 * fields. Compact layout overrides legends and axis labels after a mode is applied.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.UI.Controls {
	public sealed partial class CtlPortfolioHistoryDataChart : AbstractPartControl {
		#region Series Flags

		/// <summary>
		/// Returns early when the requested mode is already stored, so a repeated call leaves
		/// series visibility and the panel height as they are.
		/// </summary>
		private void ApplyChartMode(CtlPortfolioHistoryDataChart.ChartType type) {
			if (chartType == type) return;
			// The mode is stored before the switch, so an unrecognised value is still kept even
			// though the default branch returns without touching any series or the info panel.
			chartType = type;

			switch (chartType) {
				case ChartType.Portfolio: {
					chart.Legends[0].Enabled = true;
					chart.Legends[1].Enabled = true;
					// Portfolio sets the Greek series line width to 1 and Greeks sets it to 2;
					// Strategy leaves whatever width the previous mode set.
					rhoSeries.BorderWidth = 1;
					vegaSeries.BorderWidth = 1;
					PositionSeriesB.BorderWidth = 1;
					PositionSeriesA.BorderWidth = 1;
					deltaSeries.BorderWidth = 1;
					primarySeries.Enabled = true;
					settings.priceSeries.Enabled = true;
					secondarySeries.Enabled = false;
					settings.volumeSeries.Enabled = false;
					settings.bidSeries.Enabled = false;
					settings.askSeries.Enabled = false;
					QuaternarySeries.Enabled = false;
					tertiarySeries.Enabled = false;
					rhoSeries.Enabled = false;
					vegaSeries.Enabled = false;
					PositionSeriesB.Enabled = false;
					PositionSeriesA.Enabled = false;
					deltaSeries.Enabled = false;
					break;
				}
				case ChartType.Strategy: {
					chart.Legends[0].Enabled = true;
					chart.Legends[1].Enabled = false;
					primarySeries.Enabled = true;
					settings.priceSeries.Enabled = true;
					secondarySeries.Enabled = false;
					settings.volumeSeries.Enabled = false;
					settings.bidSeries.Enabled = false;
					settings.askSeries.Enabled = false;
					QuaternarySeries.Enabled = false;
					tertiarySeries.Enabled = false;
					rhoSeries.Enabled = false;
					vegaSeries.Enabled = false;
					PositionSeriesB.Enabled = false;
					PositionSeriesA.Enabled = false;
					deltaSeries.Enabled = false;
					break;
				}
				// Hides both legend 0 and the price series, and among the Greek series enables
				// only delta.
				case ChartType.Greeks: {
					chart.Legends[0].Enabled = false;
					chart.Legends[1].Enabled = true;
					rhoSeries.BorderWidth = 2;
					vegaSeries.BorderWidth = 2;
					PositionSeriesB.BorderWidth = 2;
					PositionSeriesA.BorderWidth = 2;
					deltaSeries.BorderWidth = 2;
					primarySeries.Enabled = false;
					settings.priceSeries.Enabled = false;
					secondarySeries.Enabled = false;
					settings.volumeSeries.Enabled = false;
					settings.bidSeries.Enabled = false;
					settings.askSeries.Enabled = false;
					QuaternarySeries.Enabled = false;
					tertiarySeries.Enabled = false;
					rhoSeries.Enabled = false;
					vegaSeries.Enabled = false;
					PositionSeriesB.Enabled = false;
					PositionSeriesA.Enabled = false;
					deltaSeries.Enabled = true;
					break;
				}
				default:
					return;
			}

			// The info panel takes the same mode and is resized to its ideal height for it.
			infoPanel.DrawingMode = type;
			infoPanel.Height = infoPanel.GetIdealHeight();

			// Runs after the switch, so compact layout overrides the legend choices each mode just
			// made and hides X axis labels; nothing here turns those labels back on when
			// compactLayout is false.
			if (compactLayout) {
				chart.Legends[0].Enabled = false;
				chart.Legends[1].Enabled = false;
				chart.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
			}
		}

		/// <summary>
		/// Sets one bit for each series that is non-null and enabled. Example: with DrawingMode
		/// Portfolio after ApplyChartMode(Portfolio), only primarySeries and settings.priceSeries
		/// are enabled, so the result is AtNowUnAccounted | AtNowUnAccountedAverage.
		/// </summary>
		private CtlPortfolioHistoryDataChart.HistoryChartSeries BuildSeriesFlags() {
			// Starting from 0 means that when no series is enabled, the result has no flags set.
			HistoryChartSeries flags = 0;

			// The eight price-side series count only outside Greeks mode, so an enabled one cannot
			// add a flag while Greeks are drawn.
			if (DrawingMode != ChartType.Greeks && primarySeries != null && primarySeries.Enabled)
				flags |= HistoryChartSeries.AtNowUnAccounted;

			if (DrawingMode != ChartType.Greeks && settings.priceSeries != null && settings.priceSeries.Enabled)
				flags |= HistoryChartSeries.AtNowUnAccountedAverage;

			if (DrawingMode != ChartType.Greeks && secondarySeries != null && secondarySeries.Enabled)
				flags |= HistoryChartSeries.AtNow;

			if (DrawingMode != ChartType.Greeks && tertiarySeries != null && tertiarySeries.Enabled)
				flags |= HistoryChartSeries.UnRealized;

			if (DrawingMode != ChartType.Greeks && QuaternarySeries != null && QuaternarySeries.Enabled)
				flags |= HistoryChartSeries.Realized;

			if (DrawingMode != ChartType.Greeks && settings.volumeSeries != null && settings.volumeSeries.Enabled)
				flags |= HistoryChartSeries.MarkToMarket;

			if (DrawingMode != ChartType.Greeks && settings.bidSeries != null && settings.bidSeries.Enabled)
				flags |= HistoryChartSeries.Commitment;

			if (DrawingMode != ChartType.Greeks && settings.askSeries != null && settings.askSeries.Enabled)
				flags |= HistoryChartSeries.ValueAtRisk;

			// The Greek series are excluded only in Strategy mode; in Portfolio mode both groups
			// can appear in the result if their series are enabled.
			if (DrawingMode != ChartType.Strategy && deltaSeries != null && deltaSeries.Enabled)
				flags |= HistoryChartSeries.Delta;

			// PositionSeriesA reports as Gamma and PositionSeriesB as Theta.
			if (DrawingMode != ChartType.Strategy && PositionSeriesA != null && PositionSeriesA.Enabled)
				flags |= HistoryChartSeries.Gamma;

			if (DrawingMode != ChartType.Strategy && PositionSeriesB != null && PositionSeriesB.Enabled)
				flags |= HistoryChartSeries.Theta;

			if (DrawingMode != ChartType.Strategy && vegaSeries != null && vegaSeries.Enabled)
				flags |= HistoryChartSeries.Vega;

			if (DrawingMode != ChartType.Strategy && rhoSeries != null && rhoSeries.Enabled)
				flags |= HistoryChartSeries.Rho;

			return flags;
		}

		#endregion // Series Flags
	}
}
