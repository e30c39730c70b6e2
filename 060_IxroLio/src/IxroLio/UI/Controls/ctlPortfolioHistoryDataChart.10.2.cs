/*
 * Sets which chart series and legends are shown for each chart mode, and reads those series back
 * as a set of flags. ApplyChartType switches the shared series fields, legends and info panel to
 * one of three layouts, and compact mode then hides legends and X-axis labels. BuildHistorySeries
 * turns the series that are currently enabled into HistoryChartSeries bit flags. DrawingMode picks
 * which groups of series it checks. Because it reads the Enabled flags, its result reflects
 * whatever ApplyChartType or other code last left on the series.
 */
using System.Windows.Forms.DataVisualization.Charting;

namespace IxroLio.UI.Controls
{
    public partial class ctlPortfolioHistoryDataChart : AbstractPartControl
    {
        void ApplyChartType(ChartType d)
        {
            // Calling again with the current type does nothing at all, so compact-mode hiding and
            // the series flags are not re-applied or reset on a repeat call.
            if (chartType == d) return;
            chartType = d;

            // An unlisted type falls to default and leaves every series and legend as it was. The
            // info panel and compact-mode steps below still run.
            switch (chartType)
            {
                case ChartType.PORTFOLIO:
                    chart.Legends[0].Enabled = true;
                    chart.Legends[1].Enabled = true;

                    // Portfolio resets the greek series lines to width 1. Strategy does not touch
                    // widths, so it keeps whatever width the last mode set.
                    rhoSeries.BorderWidth = 1;
                    colorScheme.VegaSeries.BorderWidth = 1;
                    colorScheme.ThetaSeries.BorderWidth = 1;
                    colorScheme.GammaSeries.BorderWidth = 1;
                    deltaSeries.BorderWidth = 1;

                    primarySeries.Enabled = true;
                    secondarySeries.Enabled = true;
                    atNowSeries.Enabled = false;
                    colorScheme.MarkToMarketSeries.Enabled = false;
                    colorScheme.CommitmentSeries.Enabled = false;
                    colorScheme.AuxiliarySeries.Enabled = false;
                    benchmarkSeries.Enabled = false;
                    thirdSeries.Enabled = false;
                    rhoSeries.Enabled = false;
                    colorScheme.VegaSeries.Enabled = false;
                    colorScheme.ThetaSeries.Enabled = false;
                    colorScheme.GammaSeries.Enabled = false;
                    deltaSeries.Enabled = false;
                    break;
                case ChartType.STRATEGY:
                    chart.Legends[0].Enabled = true;
                    chart.Legends[1].Enabled = false;

                    primarySeries.Enabled = true;
                    secondarySeries.Enabled = true;
                    atNowSeries.Enabled = false;
                    colorScheme.MarkToMarketSeries.Enabled = false;
                    colorScheme.CommitmentSeries.Enabled = false;
                    colorScheme.AuxiliarySeries.Enabled = false;
                    benchmarkSeries.Enabled = false;
                    thirdSeries.Enabled = false;
                    rhoSeries.Enabled = false;
                    colorScheme.VegaSeries.Enabled = false;
                    colorScheme.ThetaSeries.Enabled = false;
                    colorScheme.GammaSeries.Enabled = false;
                    deltaSeries.Enabled = false;
                    break;
                case ChartType.GREEKS:
                    chart.Legends[0].Enabled = false;
                    chart.Legends[1].Enabled = true;

                    // Greek series are drawn with thicker lines in this mode. Of all the series,
                    // only delta starts enabled here.
                    rhoSeries.BorderWidth = 2;
                    colorScheme.VegaSeries.BorderWidth = 2;
                    colorScheme.ThetaSeries.BorderWidth = 2;
                    colorScheme.GammaSeries.BorderWidth = 2;
                    deltaSeries.BorderWidth = 2;

                    primarySeries.Enabled = false;
                    secondarySeries.Enabled = false;
                    atNowSeries.Enabled = false;
                    colorScheme.MarkToMarketSeries.Enabled = false;
                    colorScheme.CommitmentSeries.Enabled = false;
                    colorScheme.AuxiliarySeries.Enabled = false;
                    benchmarkSeries.Enabled = false;
                    thirdSeries.Enabled = false;
                    rhoSeries.Enabled = false;
                    colorScheme.VegaSeries.Enabled = false;
                    colorScheme.ThetaSeries.Enabled = false;
                    colorScheme.GammaSeries.Enabled = false;
                    deltaSeries.Enabled = true;
                    break;
                default: break;
            }

            infoPanel.DrawingMode = d;
            // Height is recomputed each time the mode changes, after the new DrawingMode has been
            // assigned.
            infoPanel.Height = infoPanel.GetIdealHeight();

            // This runs after the switch, so in compact mode both legends end up hidden whatever
            // the chosen type enabled.
            if (colorScheme.CompactMode)
            {
                chart.Legends[0].Enabled = false;
                chart.Legends[1].Enabled = false;
                chart.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
            }
        }

        HistoryChartSeries BuildHistorySeries()
        {
            // Starts as an empty flag set. If every series is null or disabled, the method returns
            // 0.
            HistoryChartSeries ret = 0;

            // Non-greek series count in every mode except GREEKS. PORTFOLIO, or any other value,
            // passes both this check and the one below.
            if (DrawingMode != ChartType.GREEKS)
            {
                // Each check tests for null before reading Enabled, so an unassigned series adds
                // no flag instead of throwing.
                if (primarySeries != null && primarySeries.Enabled) ret |= HistoryChartSeries.AtNowUnAccounted;
                if (secondarySeries != null && secondarySeries.Enabled) ret |= HistoryChartSeries.AtNowUnAccountedAverage;
                if (atNowSeries != null && atNowSeries.Enabled) ret |= HistoryChartSeries.AtNow;
                if (thirdSeries != null && thirdSeries.Enabled) ret |= HistoryChartSeries.UnRealized;
                if (benchmarkSeries != null && benchmarkSeries.Enabled) ret |= HistoryChartSeries.Realized;
                if (colorScheme.MarkToMarketSeries != null && colorScheme.MarkToMarketSeries.Enabled) ret |= HistoryChartSeries.MarkToMarket;
                if (colorScheme.CommitmentSeries != null && colorScheme.CommitmentSeries.Enabled) ret |= HistoryChartSeries.Commitment;
                if (colorScheme.AuxiliarySeries != null && colorScheme.AuxiliarySeries.Enabled) ret |= HistoryChartSeries.Commitment;
            }

            // Greek series count in every mode except STRATEGY. For example, with DrawingMode
            // GREEKS and the flags as ApplyChartType(GREEKS) leaves them, the first block is
            // skipped. Only deltaSeries is enabled, so the result is just Delta.
            if (DrawingMode != ChartType.STRATEGY)
            {
                if (deltaSeries != null && deltaSeries.Enabled) ret |= HistoryChartSeries.Delta;
                if (colorScheme.GammaSeries != null && colorScheme.GammaSeries.Enabled) ret |= HistoryChartSeries.Gamma;
                if (colorScheme.ThetaSeries != null && colorScheme.ThetaSeries.Enabled) ret |= HistoryChartSeries.Theta;
                if (colorScheme.VegaSeries != null && colorScheme.VegaSeries.Enabled) ret |= HistoryChartSeries.Vega;
                if (rhoSeries != null && rhoSeries.Enabled) ret |= HistoryChartSeries.Rho;
            }

            return ret;
        }
    }
}
