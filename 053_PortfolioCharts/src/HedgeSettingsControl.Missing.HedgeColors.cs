using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The hedge history chart's colour getter and axis ChartPartControl2.HedgeSettings calls
    // (the keys' xor 104 the foreground every axis, title and legend takes, 105 the disabled legend text, as the twin
    // HedgeHistoryChartPart.Settings and ChartPartControl2.Construction's disabledColor show; the second axis, which also takes a title colour, is
    // AxisY as in the twin) and the step count SimulationAnalysisView.RunContext sets on its range; no file holds them.
    internal sealed partial class HedgeSettingsControl
    {
        internal static Color ႭႳ<T0>(T0 settings, int key1, int key2) where T0 : PortfolioViewHedgeHistoryDataSettings => (key1 ^ key2) == 105 ? settings.DisabledColor : settings.ForegroundColor;

        internal static Axis GetAxisY<T0>(T0 area, char key1, int key2) where T0 : ChartArea => area.AxisY;

        internal static void SetNumSteps<T0>(T0 range, int steps, int key1, int key2) where T0 : galdaLio.Analysis.PayoffRange => range.NumSteps = steps;
    }
}
