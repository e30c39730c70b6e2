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
}
