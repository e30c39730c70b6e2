using System;
using galdaLio.Portfolio;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The wrappers the charts' axis maxima (ChartPartControl.Histogram,
    // ChartPointRangeForm.AxisLimits, PortfolioChartControl2.ChartPopulation), StrategyPartControl.RowCells's currency cells and the cash-flow histogram's
    // grid colour call, and the decoder key type the designer names, which no file holds; the keys are obfuscation and are not read.
    internal sealed partial class PortfolioSettingsControl
    {
        internal sealed class RowDataType { }

        internal static double MaxValue(double value1, double value2, char key1, char key2) => Math.Max(value1, value2);
        internal static object GetCurrencySymbol(StrategyContext context, StrategyContext.Properties property, int key1, char key2) => context.GetPropertyCurrencySymbol(property);
        internal static System.Drawing.Color GetGridColor<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewCashFlowSettings => settings.GridColor;
    }
}
