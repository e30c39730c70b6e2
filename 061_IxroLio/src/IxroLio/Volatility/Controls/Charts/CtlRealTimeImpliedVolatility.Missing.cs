// Members the real-time implied volatility view (CtlRealTimeImpliedVolatility, its pieces still left out) calls and no
// file holds: from its callers.
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using DataFeed;
using galdaLio.Options;

namespace IxroLio.Volatility.Controls.Charts
{
    public partial class CtlRealTimeImpliedVolatility
    {
        // The selectors the redraw and the legend sort and pick with (.Designer.cs, .Legend.designer.cs). The same sorts stand
        // written out in .FullRedraw.cs (series, then expiry, then strike) and in galdaLio's StrategyContext (an expiry
        // selection's Expiry).
        internal sealed class OptionSelectors
        {
            internal static readonly OptionSelectors Instance = new OptionSelectors();

            internal DateTime GetExpirySelectionDate(OptionChainTradingClassExpirySelection selection) => selection.Expiry;
            internal DateTime IdentityDate(DateTime date) => date;
            internal OptionSeries SelectSeriesForOption(Option option) => option.Series;
            internal DateTime GetOptionExpiry(Option option) => option.ExpiryDate;
            internal double GetOptionMetric(Option option) => option.Strike;
            internal double GetPointYValue(DataPoint point) => point.YValues[0];
        }

        // The redraw's filter of the strategy's expiries: the next expiry after the time it takes (the nearest future
        // expiry, as galdaLio's StrategyContext picks it).
        internal sealed class DateFilter
        {
            internal DateTime AnchorDate;

            internal bool IsMatchingDate(DateTime date) => date > AnchorDate;
        }

        // Called after the strategy or its main underlying changes (.FullRedraw.cs); no file holds its body. Not pinned: does nothing.
        private void UpdateChartLabels()
        {
        }
    }

    public partial class ctlImpliedCompare
    {
        // The legend (.2.designer.cs) calls it with the colour alone.
        internal static int GetLuminance(Color color) => GetLuminance(color, 0, 0);
    }
}

namespace IxroLio.Volatility.Resources
{
    internal partial class CtlRealTimeImpliedVolatility
    {
        // Its texts are in the string table that is not in the source.
        internal static string TooltipText() => "";
        internal static string AxisLabelText() => "";
        internal static string ChartTitleText() => "";

        // The call sites pin the key (key1 ^ key2): 82 is the area's back colour, 83 its second back colour (the designer
        // .InitializeComponent.cs sets them in that order, as the sibling designer ImpliedVolatilityChart.InitializeComponent.cs sets BackColor and
        // BackSecondaryColor).
        internal static void SetChartAreaColors<T0>(T0 area, Color color, int key1, int key2) where T0 : ChartArea
        {
            switch (key1 ^ key2)
            {
                case 82: area.BackColor = color; break;
                case 83: area.BackSecondaryColor = color; break;
            }
        }
    }
}

namespace VolatilityCharts
{
    internal partial class ColorPickerForm
    {
        internal static void SetAxisTitle<T0>(T0 axis, string title, int key1, int key2) where T0 : Axis => axis.Title = title;
    }
}
