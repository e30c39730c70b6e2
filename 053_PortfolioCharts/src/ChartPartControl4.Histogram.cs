/*
 * Rebuilds the margins histogram from the portfolio's strategies. RefreshHistogram sums each
 * visible strategy's absolute and greeks-weight values into chartState's ExpiryValues and
 * NowValues by display text. It then refills five chart series and the first area's axis labels
 * from those totals in sorted key order, and adds the portfolio's baseline, original and adjusted
 * margins to the second chart area. The method times each refresh and folds the elapsed
 * milliseconds into totalWeight.
 */
namespace PortfolioCharts;
using IxroLio.Payoff;
using IxroLio.UI;
using Nevron.GraphicsCore;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Portfolio;

internal sealed partial class ChartPartControl4 : AbstractPartControl
{
    /// <summary>
    /// Returns quietly if the portfolio, its strategies or its histogram settings are missing, or
    /// if there are no strategies. Any exception is logged and not rethrown.
    /// </summary>
    private void RefreshHistogram(bool includeBaseMargin)
    {
        if (chartState.Portfolio == null) return;
        if (chartState.Portfolio.Strategies == null) return;
        
        if (chartState.Portfolio.Strategies.Count < 1) return;
        if (chartState.Portfolio.Get<PortfolioData>() == null) return;

        var vs = (object)chartState.Portfolio.Get<PortfolioData>().ChartsViewSettings.MarginsHistogram;
        if (vs == null) return;
        // Returns unless the settings object really is a PortfolioViewMarginsHistogramSettings, so
        // the later non-null casts hold.
        if ((vs as PortfolioViewMarginsHistogramSettings) is not PortfolioViewMarginsHistogramSettings) return;

        // Declared outside the try so the finally block can always stop it and read the elapsed
        // time.
        Stopwatch? sw = new();
        try
        {
            sw.Restart();

            var dicColors = new ConcurrentDictionary<string, Color>();

            chartState.ExpiryValues.Clear();
            chartState.NowValues.Clear();
            foreach (var o_ in chartState.Portfolio.Strategies.OrderBy(s_ => s_.Key))
            {
                if (o_.Value != null)
                {
                    // A filtered strategy is dropped only when ShowFilter is true, even if its
                    // value is zero. An unfiltered strategy is dropped when its absolute value is
                    // below double.Epsilon.
                    if (o_.Value.IsFiltered(false))
                    {
                        if ((vs as PortfolioViewMarginsHistogramSettings)!.ShowFilter is true)
                            continue;
                    }
                    else if (o_.Value.GetAbsolute() < double.Epsilon)
                        continue;

                    // Keys are the strategy's ToString text, so strategies with equal text add
                    // their values into one bar. For colours, the last one visited wins.
                    chartState.ExpiryValues.AddOrUpdate(o_.Value.ToString(), o_.Value.GetAbsolute(), (_k, m_) => m_ + o_.Value.GetAbsolute());
                    chartState.NowValues.AddOrUpdate(o_.Value.ToString(), o_.Value.GetGreeksWeight(), (_k, m_) => m_ + o_.Value.GetGreeksWeight());
                    dicColors.AddOrUpdate(o_.Value.ToString(), o_.Value.Color, (_k, c_) => o_.Value.Color);
                }
            }

            chart.ChartAreas[0].AxisX.CustomLabels.Clear();
            chart.ChartAreas[1].AxisX.CustomLabels.Clear();
            // Updates stay suspended while the series are cleared and refilled; the finally block
            // resumes them even after an exception.
            chartState.SeriesAtExpiry.Points.SuspendUpdates();
            PrimarySeries.Points.SuspendUpdates();
            chartState.SeriesAtNow.Points.SuspendUpdates();
            chartState.SeriesCenterLine.Points.SuspendUpdates();
            SecondarySeries.Points.SuspendUpdates();
            chartState.SeriesAtExpiry.Points.Clear();
            PrimarySeries.Points.Clear();
            chartState.SeriesAtNow.Points.Clear();
            chartState.SeriesCenterLine.Points.Clear();
            SecondarySeries.Points.Clear();

            foreach (var p_ in from m_ in chartState.ExpiryValues orderby m_.Key select m_)
                CreateDataPoint(chartState.SeriesAtExpiry, p_.Key, p_.Value, true);

            foreach (var p_ in from m_ in chartState.NowValues orderby m_.Key select m_)
                CreateDataPoint(PrimarySeries, p_.Key, p_.Value, true);

            int cursorAt = 0;
            // This uses the same key order as the expiry points, so the n-th label lines up with
            // the n-th bar.
            foreach (var p_ in from m_ in chartState.ExpiryValues orderby m_.Key select m_)
            {
                string? itemName = p_.Key.Trim();

                // Incremented before use, so the first label spans 0.5 to 1.5, which centres it on
                // 1; the second is centred on 2, and so on.
                cursorAt++;
                // A name longer than 12 characters keeps its first 10, trimmed, plus "..". For
                // example, a 15-character name becomes 12 characters.
                if (itemName.Length > 12)
                    itemName = itemName.Substring(0, 10).Trim() + "..";

                var l_ = new CustomLabel
                {
                    ForeColor = dicColors[p_.Key],
                    FromPosition = (cursorAt - 0.5),
                    ToPosition = (cursorAt + 0.5),
                    Text = itemName,
                };
                chart.ChartAreas[0].AxisX.CustomLabels.Add(l_);
            }

            // If every strategy was skipped, the empty collections count as a maximum of zero.
            var dblMaxValue_ = Math.Max(chartState.ExpiryValues.Values.DefaultIfEmpty(0).Max(), chartState.NowValues.Values.DefaultIfEmpty(0).Max());

            chart.ChartAreas[0].AxisY2.LabelStyle.Format = dblMaxValue_.ScaleString("0.0");

            var mlPortfolioAbsoluteMargin = chartState.Portfolio.MarginBaseline;
            var mlPortfolioOriginalMargin = chartState.Portfolio.MarginOriginal;
            var mlPortfolioMargin = chartState.Portfolio.MarginAdjusted;
            var twoSidePortfolio = true;

            // twoSidePortfolio becomes false only when the original margin equals both the
            // baseline and the adjusted margin within double.Epsilon.
            if (Math.Abs(mlPortfolioOriginalMargin - mlPortfolioAbsoluteMargin) < double.Epsilon
                && Math.Abs(mlPortfolioOriginalMargin - mlPortfolioMargin) < double.Epsilon)
                twoSidePortfolio = false;

            CreateDataPoint(chartState.SeriesAtNow, string.Empty, mlPortfolioOriginalMargin, twoSidePortfolio);
            CreateDataPoint(chartState.SeriesCenterLine, string.Empty, mlPortfolioAbsoluteMargin, true);
            CreateDataPoint(SecondarySeries, string.Empty, mlPortfolioMargin, twoSidePortfolio);
            // This label covers the single margin position in the second area and is drawn in
            // backColor.
            var itemLabel = new CustomLabel
            {
                ForeColor = backColor,
                FromPosition = 0.5,
                ToPosition = 1.5,
                Text = "BASELINE",
            };
            chart.ChartAreas[1].AxisX.CustomLabels.Add(itemLabel);

            var dblMax_ = Math.Max(chartState.Portfolio.MarginBaseline, chartState.Portfolio.MarginAdjusted);
            chart.ChartAreas[1].AxisY2.LabelStyle.Format = dblMax_.ScaleString("0.0");
            
            if (includeBaseMargin)
            {
                chartState.RangeSlider.Minimum = 0;
                // The slider spans one slot past the bars. With 4 expiry points, the range is 0 to
                // 5 and covers every bar.
                chartState.RangeSlider.Maximum = chartState.SeriesAtExpiry.Points.Count + 1;

                chartState.RangeSlider.Range = new NRange1DD(chartState.RangeSlider.Minimum, chartState.RangeSlider.Maximum);
            }
        }
        catch (Exception e_)
        {
            Logger.Iceberg.Error(e_);
        }
        finally
        {
            chartState.SeriesAtExpiry.Points.ResumeUpdates();
            PrimarySeries.Points.ResumeUpdates();
            chartState.SeriesAtNow.Points.ResumeUpdates();
            chartState.SeriesCenterLine.Points.ResumeUpdates();
            SecondarySeries.Points.ResumeUpdates();

            sw.Stop();
            // On the first timed run, totalWeight takes the raw elapsed milliseconds. After that,
            // the time is passed to XAverage with 50.
            if (Math.Abs(totalWeight) < double.Epsilon)
                totalWeight = sw!.ElapsedMilliseconds;
            else
                totalWeight.XAverage(sw!.ElapsedMilliseconds, 50);
        }
    }
}
