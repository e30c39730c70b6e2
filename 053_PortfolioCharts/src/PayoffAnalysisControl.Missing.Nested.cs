// Members PayoffAnalysisControl's built copy (.Construction, .AxisSetup, .SimulationGrid) and ChartPanel.Layout.Designer use and no file holds.
using Nevron.Chart;

namespace PortfolioCharts
{
    internal sealed partial class PayoffAnalysisControl
    {
        // decoder key type (ChartPanel.Layout.Designer); .13's private one is another version's
        internal sealed class SimulationWorker
        {
        }

        // CtlStrings' resource table is not in the source: its texts are empty
        private static class CtlStrings
        {
            internal static string UnderlyingShort => string.Empty;
            internal static string PortfolioGreeksVolatilityPercentHeader => string.Empty;
            internal static string PortfolioMaturityAxis => string.Empty;
            internal static string GreeksGraphTextAxisRangePercentString => string.Empty;
        }

        // reading: re-styles the chart's axes with the axis font (AxisFont's setter and the constructor call it)
        private void ConfigureChart()
        {
            NChart chart = (NChart)chartHost.ChartControl.Charts[0];
            if (chart == null)
                return;

            ApplyScaleFontStyle(chart.Axis(StandardAxis.PrimaryX).ScaleConfigurator, axisFont);
            ApplyScaleFontStyle(chart.Axis(StandardAxis.PrimaryY).ScaleConfigurator, axisFont);
            ApplyScaleFontStyle(chart.Axis(StandardAxis.Depth).ScaleConfigurator, axisFont);
            chartHost.ChartControl.Refresh();
        }
    }
}

namespace IxroLio.Tools
{
    internal static partial class Session
    {
        // reading: the short date pattern PayoffAnalysisControl.SimulationGrid's date column headers use
        internal const string OfflineShortDate = "d";
    }
}
