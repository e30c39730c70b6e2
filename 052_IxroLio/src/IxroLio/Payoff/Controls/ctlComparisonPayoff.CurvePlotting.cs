/*
 * Fills chart series with per-security payoff curves and paints marker and crosshair overlays on
 * the payoff chart. PlotSecurityCurves walks a map from security to a price-to-value dictionary,
 * finds each security's series, colours it and hands the dictionary to PlotCurvePoints, which adds
 * the points inside an open X range. DrawChartOverlays has a paint-handler signature; it turns the
 * first chart area's percentage layout into a pixel rectangle, paints the spot and price markers
 * at the X of each series' first point, then paints the crosshair when enabled.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using zalneBex;
using galdaLio;
using galdaLio.Strategies;
using IxroLio.Payoff.Forms;
using IxroLio.UI;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;

namespace IxroLio.Payoff.Controls
{
    public partial class ctlComparisonPayoff : AbstractPartControl
    {
        private static void PlotCurvePoints(Series e, ConcurrentDictionary<double, double> m, double x, double @as)
            {
            object @do;
            if (e == null || m == null)
                return;
            if (m.Count <= 0)
                return;
            // Both bounds are exclusive, so keys 1, 2, 3 with bounds 1 and 3 plot only 2; sorting
            // is needed because ConcurrentDictionary enumerates in no set order.
            @do = m.Where(i => i.Key > x && i.Key < @as).OrderBy(v => v.Key);
            if (@do == null)
                return;
            foreach (var itemAll in @do as System.Linq.IOrderedEnumerable<KeyValuePair<double, double>>)
                e.Points.AddXY(itemAll.Key, itemAll.Value);
            return;
            }
        private static void PlotSecurityCurves(double e, double m, ConcurrentDictionary<Security, ConcurrentDictionary<double, double>> x, Dictionary<Security, Series> @as)
        {
            Series by;
            if (x == null || @as == null)
                return;
            // Entries whose security or curve is null are skipped.
            foreach (var itemAll in from i in x where i.Key != null where i.Value != null select i)
            {
                Security @do = itemAll.Key;
                by = null;
                // A security without a series in the map is skipped, not added.
                if (!@as.TryGetValue(@do, out by))
                    by = null;
                if (by == null)
                    continue;
                by.Color = ctlPayoffTemplateOpenInterest.GetLegColor(@do, 470, 481);
                by.BorderColor = ctlPayoffTemplateOpenInterest.GetLegColor(@do, 746, 733);
                // The first two arguments become the lower and upper X bounds.
                PlotCurvePoints(by, itemAll.Value, e, m);
            }
            return;
        }

        /// <summary>
        /// Returns true only for more than one expiry; a null context or null expiry list counts as
        /// false.
        /// </summary>
        private bool HasMultipleExpiries(StrategyContext e)
        {
            if (e == null)
                return false;
            if (e.Expiries == null)
                return false;
            if (e.Expiries.Count > 1)
                return true;
            return false;
        }

        private void DrawChartOverlays(object e, PaintEventArgs m)
        {
            float x, @as, by, @do, ey, ez, fa;
            Rectangle fb;
            int fg, fh;
            double fd, ff;
            try
            {
                // Overlays are skipped in the designer and while a drag is in progress.
                if (DesignMode)
                    return;
                if (exposure.IsDragging)
                    return;
                // Position values are percentages of the client size, so a width of 80 on a
                // 500-pixel control gives 400 pixels.
                x = payoffChart.ChartAreas[0].Position.Width * payoffChart.ClientSize.Width / 100f;
                @as = payoffChart.ChartAreas[0].Position.Y * payoffChart.ClientSize.Height / 100f;
                by = payoffChart.ChartAreas[0].Position.Height * payoffChart.ClientSize.Height / 100f;
                // InnerPlotPosition is a percentage of the chart area rather than the control, so
                // it scales by the area's pixel size: 10 of 400 gives 40.
                @do = payoffChart.ChartAreas[0].InnerPlotPosition.X * x / 100f;
                ey = payoffChart.ChartAreas[0].InnerPlotPosition.Width * x / 100f;
                ez = payoffChart.ChartAreas[0].InnerPlotPosition.Y * by / 100f;
                fa = payoffChart.ChartAreas[0].InnerPlotPosition.Height * by / 100f;
                fb = new Rectangle((int)ctlChartsCompound.ComputeRoundedLog(@do, 742, 'ʑ'), (int)ctlChartsCompound.ComputeRoundedLog(ez, 631, 'Ȁ'), (int)ctlChartsCompound.ComputeRoundedLog(ey, 390, 'Ǳ'), (int)ctlChartsCompound.ComputeRoundedLog(fa, 615, 'Ȑ'));
                if (exposure.PutSeries != null)
                {
                    if (exposure.PutSeries.Points.Count > 0)
                    {
                        fd = ctlXHistoryRiskReward.ReadPointXValue(exposure.PutSeries.Points[0], 764, 'ˍ');
                        if (exposure.SpotMarker != null && strategy != null && ctlXHistoryRiskReward.GetUnderlying(strategy, 309, 356) != null)
                        {
                            exposure.SpotMarker.Format = ctlXHistoryRiskReward.DecodeString(12, 4, 1851094518) + ctlXHistoryRiskReward.GetUnderlying(strategy, 730, 651).PriceDecimalDigits.ToString();
                            exposure.SpotMarker.BackgroundColor = exposure.PutSeries.Color;
                            // The marker sits at the first put point's X, with the area's pixel
                            // top as its vertical reference.
                            exposure.SpotMarker.Paint(m.Graphics, Font, fb, fd, (double)@as);
                        }
                    }
                }
                if (MarkerSeries != null)
                {
                    if (MarkerSeries.Points.Count > 0)
                    {
                        ff = MarkerSeries.Points[0].XValue;
                        if (priceMarker != null && strategy != null && strategy.UserDefinedMainUnderlying != null)
                        {
                            priceMarker.Format = ctlXHistoryRiskReward.DecodeString(2, 0, 1851094514) + strategy.UserDefinedMainUnderlying.PriceDecimalDigits.ToString();
                            priceMarker.BackgroundColor = MarkerSeries.Color;
                            priceMarker.Paint(m.Graphics, Font, fb, ff, (double)@as);
                        }
                    }
                }
                if (!HasCrosshair)
                    return;
                // Tick values are truncated to int, and a negative value suppresses the crosshair.
                fg = (int)exposure.LastUpdateTicks.Value;
                fh = (int)exposure.LastRenderTicks.Value;
                if (fg < 0)
                    return;
                if (fh < 0)
                    return;
                crossHairHelper.Paint(m.Graphics, m.ClipRectangle, Font, ForeColor, fg, fh, fb);
            }
            catch (Exception exc)
            {
                // Any failure is logged and swallowed so the paint handler never throws.
                Logger.Iceberg.Error(exc);
            }
            return;
        }
    }
}
