// Members the implied-versus-historical chart (ImpliedVolatilityChart, its pieces still left out) calls and no file holds:
// from its callers.
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using beeUI;
using calneVo;
using DataFeed;
using PrinoTec.EasyScript;

namespace VolatilityCharts
{
    internal sealed partial class ImpliedVolatilityChart
    {
        // The state one background load carries (INT_FullRedraw fills it, BuildPoints/PublishPoints in
        // ImpliedVolatilityChart.Nested.cs read it); its fields stand in no file.
        internal sealed partial class LoadState
        {
            internal ImpliedVolatilityChart Owner;
            internal BarSerie Bars;
            internal int Index;
            internal List<VolatilityPoint> Entries;
        }

        // No file holds the constructor. Written from what the pieces pin: the designer (ImpliedVolatilityChart.InitializeComponent.cs),
        // the thread-safe holders the loads hand over (readonly, so set here), the strip lines, series and markers the
        // pieces draw with, and the chart handlers. The designer's series carry no usable names (their names come from a
        // table that is not in the source), so each series field takes the designer's series in the order the legend
        // (BuildLegendItems) lists them: the price area, then the VIX and the HV30..HV150 bands; in the lower area the
        // deviations from the same bands (the colours match the bands above), then the two compact-mode series. The
        // strip lines at 25 and 75 go where RefreshChart sets 25 and 75. The markers follow the series OnPaintChart
        // pairs them with; their names are in no file. The handlers go to the chart events the sibling view
        // (CtlRealTimeImpliedVolatility) hooks its like-named handlers to. auxiliarySeries and impliedSeries, which no
        // piece reads, stay unset.
        public ImpliedVolatilityChart()
        {
            pendingState = new ThreadSafeObject<ChartSnapshot>();
            pendingPoints = new ThreadSafeObject<List<VolatilityPoint>>();
            busyFlag = new ThreadSafeBool(false);

            InitializeComponent();

            ChartArea upper = chart.ChartAreas[0];
            ChartArea lower = chart.ChartAreas[1];

            markerStripLine = upper.AxisX.StripLines[0];
            chartModel.UpperStripLine = lower.AxisX.StripLines[0];
            lowerStripLine = lower.AxisY2.StripLines[0];
            chartModel.LowerStripLine = lower.AxisY2.StripLines[1];

            highSeries = chart.Series[0];
            historicalSeries = chart.Series[1];
            averageSeries = chart.Series[2];
            chartModel.ImpliedSeries = chart.Series[3];
            chartModel.HistoricalSeries = chart.Series[4];
            bidSeries = chart.Series[5];
            askSeries = chart.Series[6];
            rangeSeries = chart.Series[8];
            chartModel.UpperBandSeries = chart.Series[9];
            chartModel.LowerBandSeries = chart.Series[10];
            forecastSeries = chart.Series[11];
            expectedSeries = chart.Series[12];
            chartModel.AverageSeries = chart.Series[13];
            chartModel.ReferenceSeries = chart.Series[14];
            chartModel.SpreadSeries = chart.Series[15];

            chartModel.ImpliedMarker = new LastValueMarker(upper, highSeries, string.Empty);
            chartModel.HistoricalMarker = new LastValueMarker(upper, historicalSeries, string.Empty);
            chartModel.UpperMarker = new LastValueMarker(upper, averageSeries, string.Empty);
            lastPriceMarker = new LastValueMarker(upper, chartModel.ImpliedSeries, string.Empty);
            chartModel.LowerMarker = new LastValueMarker(upper, chartModel.HistoricalSeries, string.Empty);
            lastImpliedMarker = new LastValueMarker(upper, bidSeries, string.Empty);
            lastBandMarker = new LastValueMarker(upper, askSeries, string.Empty);
            chartModel.ReferenceMarker = new LastValueMarker(lower, chartModel.SpreadSeries, string.Empty);
            lastValueMarkerEight = new LastValueMarker(lower, chartModel.ReferenceSeries, string.Empty);
            chartModel.SpreadMarker = new LastValueMarker(lower, rangeSeries, string.Empty);
            lastValueMarker = new LastValueMarker(lower, chartModel.UpperBandSeries, string.Empty);
            chartModel.AverageMarker = new LastValueMarker(lower, chartModel.LowerBandSeries, string.Empty);
            lastStrikeMarker = new LastValueMarker(lower, forecastSeries, string.Empty);
            lastTargetMarker = new LastValueMarker(lower, expectedSeries, string.Empty);
            lastMeanMarker = new LastValueMarker(lower, chartModel.AverageSeries, string.Empty);

            ResetChartState();

            chart.CustomizeLegend += BuildLegendItems;
            chart.MouseUp += ToggleSeriesOnLegendClick;
            chart.MouseEnter += FocusOwnerWindow;
            chart.MouseLeave += OnDisplayChanged;
            chart.MouseMove += OnChartMouseMoved;
            chart.MouseWheel += ApplySliderRange;
            chart.PrePaint += OnChartPaint;
            chart.Paint += OnPaintChart;
        }

        // Called after the reference or the compact flag changes (ImpliedVolatilityChart.cs, .6); no file holds its body
        // (the other version's VolatilityChartPanel.UpdateSeriesVisibility names other fields). Not pinned: does nothing.
        private void UpdateChartLabels()
        {
        }
    }
}

// StringTable stands in the global namespace (VolatilityCharts.Proxies.cs).
internal static partial class StringTable
{
    // Takes the flag when it holds the expected value (the load starts only when no other load holds it).
    internal static bool TryAcquireFlag(ThreadSafeBool flag, bool expected, bool value, int key1, int key2) => flag.TestAndSet(expected, value);
}

namespace IxroLio.Volatility.Resources
{
    internal partial class ctlImpliedRealTime
    {
        internal static bool IsDownloadingData<T0>(T0 underlying, int key1, char key2) where T0 : galdaLio.Underlyings.Underlying => underlying.IsDownloadingData;
    }

    // Its string table is not in the source.
    internal sealed partial class ctlStockVolatility2
    {
        internal static string GetComparisonTitle() => "";
    }
}

namespace IxroLio.Volatility.Properties
{
    internal partial class Resources
    {
        internal static string ctlImpliedCompare_VolatilityCone_Label => "";
    }
}

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class ctlVolatilityCone
    {
        // A 6-bar average of the index: the same step in the other version's VolatilityChartPanel.9.cs is
        // ctlStockVolatility2.ComputeMovingAverage(val14, 6, ...).
        internal static TaSdkField ApplyIndicator<T0>(T0 field, int periods, char key1, int key2) where T0 : TaSdkField => TechnicalAnalysis.SimpleMovingAverage(field, periods);
    }
}
