/*
 * Plots payoff values into chart series while tracking the highest value plotted, and paints
 * markers and a crosshair over the chart. FindPeakProfit takes price/payoff pairs from a
 * dictionary, and PlotPayoffCurve takes an array spread evenly across a price range. Both return
 * NaN when they plot nothing. DrawOverlay converts the chart area's percentage layout into a pixel
 * rectangle and paints the current-price marker, the underlying marker and the crosshair inside
 * it. UpdateAxes sets zoom and offset to -1, which is below the non-negative test DrawOverlay
 * applies before painting the crosshair.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio;

namespace IxroLio.Payoff.Controls;

public partial class ctlSimplePayoff : IxroLio.UI.AbstractPartControl
{
    private static double FindPeakProfit(Series series, ConcurrentDictionary<double, double> payoffs, double spanStart, double spanEnd)
    {
        // NaN is the result for empty or null input, and inside the loop it also means no point
        // has been seen yet.
        double peak = double.NaN;
        if (series == null || payoffs == null || payoffs.Count <= 0)
        {
            return peak;
        }

        var limit = new PriceLimit();
        limit.SpanStart = spanStart;
        limit.SpanEnd = spanEnd;
        // Sorting by key adds the points to the series in ascending price order, whatever order
        // the concurrent dictionary enumerates them in.
        IOrderedEnumerable<KeyValuePair<double, double>> ordered = payoffs.Where(limit.IsInSpan).OrderBy(Callbacks.Instance.TakePairKey);
        foreach (KeyValuePair<double, double> point in ordered)
        {
            series.Points.AddXY(point.Key, point.Value);
            // For in-span values 3, -1 and 5, peak goes from NaN to 3, stays 3, then becomes 5.
            if (double.IsNaN(peak) || point.Value > peak)
            {
                peak = point.Value;
            }
        }

        return peak;
    }

    private static double PlotPayoffCurve(Series series, double[] payoffs, double startPrice, double endPrice, double minPrice, double maxPrice)
    {
        double peak = double.NaN;
        if (series == null || payoffs == null || payoffs.Length < 1)
        {
            return peak;
        }

        // A NaN, infinite or reversed price range would make the step meaningless, so nothing is
        // plotted.
        if (double.IsNaN(startPrice) || double.IsNaN(endPrice) || double.IsInfinity(startPrice) || double.IsInfinity(endPrice) || endPrice < startPrice)
        {
            return peak;
        }

        // The step divides by the count rather than count minus one. For example, start 100, end
        // 110 and 5 payoffs give step 2 and prices 100, 102, 104, 106 and 108.
        double step = (endPrice - startPrice) / payoffs.Length;
        double price = startPrice;
        for (int i = 0; i < payoffs.Length; i++)
        {
            // The bounds are inclusive, and values outside them are neither plotted nor counted
            // toward the peak.
            if (price >= minPrice && price <= maxPrice)
            {
                double value = payoffs[i];
                if (double.IsNaN(peak) || value > peak)
                {
                    peak = value;
                }

                series.Points.AddXY(price, value);
            }

            // The price advances even for skipped entries, so each array index keeps its own
            // price.
            price += step;
        }

        return peak;
    }

    private void DrawOverlay(object sender, PaintEventArgs e)
    {
        try
        {
            // Painting is skipped in the designer and while the chart is mid-update.
            if (DesignMode || chartView.IsUpdating.Value)
            {
                return;
            }

            Chart chart = chartView.Chart;
            ChartArea area = chart.ChartAreas[0];
            Size clientSize = chart.ClientSize;
            // Position is a percentage of the chart's client size, and InnerPlotPosition is a
            // percentage of the area. For example, 90% of an 800-pixel width gives 720, and an
            // inner X of 10% then gives 72.
            float areaWidth = area.Position.Width * clientSize.Width / 100f;
            clientSize = chart.ClientSize;
            float areaOffset = area.Position.Y * clientSize.Height / 100f;
            clientSize = chart.ClientSize;
            float areaHeight = area.Position.Height * clientSize.Height / 100f;
            float plotLeft = area.InnerPlotPosition.X * areaWidth / 100f;
            float plotWidth = area.InnerPlotPosition.Width * areaWidth / 100f;
            float plotTop = area.InnerPlotPosition.Y * areaHeight / 100f;
            float plotHeight = area.InnerPlotPosition.Height * areaHeight / 100f;
            var plotArea = new Rectangle((int)ctlChartsCompound.ComputeRoundedLog(plotLeft, 80, '\''), (int)ctlChartsCompound.ComputeRoundedLog(plotTop, 455, 'ư'), (int)ctlChartsCompound.ComputeRoundedLog(plotWidth, 454, 'Ʊ'), (int)ctlChartsCompound.ComputeRoundedLog(plotHeight, 109, '\u001A'));

            // Item1 of the range is the value handed to the marker's Paint call.
            var priceRange = ChartData?.GetRange();
            if (PriceMarker != null && ChartData != null && priceRange != null && CurrentPriceSeries != null)
            {
                if (strategy != null && ctlXHistoryRiskReward.GetUnderlying(strategy, 693, 740) != null)
                {
                    string format = ctlXHistoryRiskReward.DecodeString(10, 3, 1851094513);
                    int digits = ctlXHistoryRiskReward.GetUnderlying(strategy, 737, 688).PriceDecimalDigits;
                    // The marker format is a prefix followed by the underlying's count of decimal
                    // digits.
                    PriceMarker.Format = format + digits.ToString();
                }

                PriceMarker.BackgroundColor = CurrentPriceSeries.Color;
                PriceMarker.Paint(e.Graphics, Font, plotArea, priceRange.Item1, areaOffset);
            }

            var detailRange = ChartData?.GetDetailRange();
            if (chartView.UnderlyingMarker != null && ChartData != null && detailRange != null && chartView.UnderlyingSeries != null)
            {
                if (strategy != null && strategy.UserDefinedMainUnderlying != null)
                {
                    string format = ctlXHistoryRiskReward.DecodeString(6, 0, 1851094514);
                    int digits = strategy.UserDefinedMainUnderlying.PriceDecimalDigits;
                    chartView.UnderlyingMarker.Format = format + digits.ToString();
                }

                chartView.UnderlyingMarker.BackgroundColor = chartView.UnderlyingSeries.Color;
                chartView.UnderlyingMarker.Paint(e.Graphics, Font, plotArea, detailRange.Item1, areaOffset);
            }

            // The crosshair is drawn only while both zoom and offset are non-negative.
            if (HasCrosshair && GetChartZoom() >= 0 && GetChartOffset() >= 0)
            {
                chartView.CrossHair.Paint(e.Graphics, e.ClipRectangle, Font, ForeColor, GetChartZoom(), GetChartOffset(), plotArea);
            }
        }
        catch (Exception ex)
        {
            zalneBex.Logger.Iceberg.Error(ex);
        }
    }

    private void UpdateAxes()
    {
        SetChartZoom(-1);
        SetChartOffset(-1);
        Chart chart = chartView.Chart;
        // The axis scale is reset only when the X cursor is bound to a non-primary axis.
        if (chart.ChartAreas[0].CursorX.AxisType != AxisType.Primary)
        {
            IxroLio.Payoff.Resources.ctlXHistoryRiskReward.ResetAxisScale(IxroLio.Payoff.Forms.frmComparisonPayoffSettings.GetChartAxis(chart.ChartAreas[0], 'Ɇ', 592), 801, '̡');
        }

        chartView.CursorStripLine.IntervalOffset = double.NegativeInfinity;
    }
}
