using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using Xunit;

namespace Tests.PortfolioChartControl5Bars
{
    /// <summary>053: the portfolio history bars (PortfolioChartControl5) hide zero bars until the series holds a real value.</summary>
    public class LeadingZeroBarTests
    {
        // PortfolioCharts.PortfolioChartControl5 is internal to 053; it is reached by reflection.
        private static readonly Type ControlType = Assembly.Load("053_PortfolioCharts").GetType("PortfolioCharts.PortfolioChartControl5", true);
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static DataPoint AddBar(object control, Series series, int index, double openingValue)
        {
            var data = new PortfolioHistoryData { BOD_TotalMarketValue = openingValue };
            return (DataPoint)ControlType.GetMethod("CreateDataPoint", Private)
                .Invoke(control, new object[] { series, index, new DateTime(2024, 1, 1).AddDays(index), "d" + index, data });
        }

        [Fact]
        public void ZeroBarsBeforeTheFirstValueAreHiddenAndLaterZerosAreShown()
        {
            // The opening-value tab reads BOD_TotalMarketValue; only the method's series and tab are used.
            object control = FormatterServices.GetUninitializedObject(ControlType);
            var tab = ControlType.GetField("activeTab", Private);
            tab.SetValue(control, Enum.Parse(tab.FieldType, "OpeningValue"));
            var series = new Series();

            DataPoint first = AddBar(control, series, 0, 0);
            DataPoint value = AddBar(control, series, 1, 100);
            DataPoint later = AddBar(control, series, 2, 0);

            Assert.True(first.IsEmpty);
            Assert.False(value.IsEmpty);
            Assert.False(later.IsEmpty);
        }
    }
}
