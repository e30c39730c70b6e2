using System;
using StockChartDX;
using Xunit;

namespace Tests.StepK080
{
    /// <summary>
    /// The chart's time axis: bar dates become Julian day numbers (days from noon, so midnight
    /// falls on .5) and back, with the Gregorian leap-year rule in between.
    /// </summary>
    public class ChartTimeScaleTests
    {
        [Fact]
        public void BarDateMapsToJulianDateAndBack()
        {
            Assert.Equal(2451544.5, CJulian.ToJulianDate(new DateTime(2000, 1, 1)), 6);

            var bar = new DateTime(2024, 2, 29, 15, 30, 45, 250);
            double jd = CJulian.ToJulianDate(bar);
            Assert.Equal(bar, CJulian.ToDateTime(jd));
            // One day later on the axis is the next calendar day: the leap day is followed by 1 March.
            Assert.Equal(new DateTime(2024, 3, 1, 15, 30, 45, 250), CJulian.ToDateTime(jd + 1));
        }

        [Fact]
        public void DayNumbersFollowTheGregorianLeapYearRule()
        {
            Assert.False(CJulian.IsLeap(1900));
            Assert.True(CJulian.IsLeap(2000));
            Assert.False(CJulian.IsLeap(2023));

            // 1900 has no 29 February: 28 February and 1 March are consecutive day numbers.
            Assert.Equal(CJulian.DaysFromDate(1900, 2, 28) + 1, CJulian.DaysFromDate(1900, 3, 1));
            Assert.Equal(CJulian.DaysFromDate(2000, 2, 28) + 2, CJulian.DaysFromDate(2000, 3, 1));

            CJulian.DaysToDate(CJulian.DaysFromDate(2000, 2, 29), out short y, out short m, out short d);
            Assert.Equal((2000, 2, 29), ((int)y, (int)m, (int)d));
        }
    }

    /// <summary>
    /// The chart control on a form, given bars: the price panel's Y scale spans the bars' lowest low
    /// to highest high (plus the control's small margin), so the highest high is drawn near the top,
    /// the lowest low near the bottom, and a price one range beyond lies off the panel.
    /// </summary>
    public class ChartControlScaleTests
    {
        [Fact]
        public void PricePanelScaleSpansTheBarsLowToHigh()
        {
            using (var form = new System.Windows.Forms.Form { Width = 800, Height = 500 })
            {
                var chart = new StockChartControl { Dock = System.Windows.Forms.DockStyle.Fill };
                form.Controls.Add(chart);
                form.Show();
                System.Windows.Forms.Application.DoEvents();
                int panel = chart.AddChartPanel();
                chart.PriceStyle = PriceStyleEnum.psCandleChart;
                var bars = new DataFeed.BarSerie();
                double[] lows = { 90, 95, 92, 97, 94, 99, 96, 101, 98, 100 };
                for (int i = 0; i < lows.Length; i++)
                    bars.Append(new DateTime(2024, 1, 1).AddDays(i), lows[i] + 2, lows[i] + 10, lows[i], lows[i] + 5, 1000);
                chart.AddHistoricalSeries(Guid.NewGuid(), Guid.Empty, bars,
                    new DataFeed.ChartSelection { Periodicity = DataFeed.Periodicity.Daily, Interval = 1 }, null, panel, out string name);
                chart.SetFirstLastVisibleRecord(0, lows.Length - 1);

                // The series is loaded by the control's queue and the scale is set when it draws.
                var watch = System.Diagnostics.Stopwatch.StartNew();
                while (chart.GetYPixel(panel, 111) <= 0 && watch.ElapsedMilliseconds < 3000)
                {
                    chart.Invalidate();
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }

                int top = chart.GetYPixel(panel, 111), bottom = chart.GetYPixel(panel, 90);
                Assert.InRange(top, 0, 20);
                Assert.InRange(bottom, top + 300, chart.Height);
                // One range (21) above the highest high is off the top of the panel.
                Assert.True(chart.GetYPixel(panel, 132) < 0);
            }
        }
    }
}
