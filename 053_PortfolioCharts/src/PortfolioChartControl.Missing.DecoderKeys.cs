using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    // The decoder-key types AnalysisChartControl.AnalysisPoints/.AnalysisGrid, ChartPartControl.SliderEvents and
    // GridPartControl.ControlBuilding hand their decoders (they carry nothing), GreeksSettingsControl's two colours (its keys' XOR 10 the
    // disabled colour, which its save writes back by the pair ChartPartControl.SetGreeksColors reads as DisabledColor, 11 the
    // delta colour of its delta picker) and HedgeHistoryPanel's crosshair offset, which no file holds.
    internal sealed partial class PortfolioChartControl
    {
        internal sealed class SortKeys
        {
        }

        internal sealed class SortHelper
        {
        }

        internal sealed class DisplayContext
        {
        }

        internal static Color GetGreeksColor(PortfolioViewGreeksSettings settings, int key1, int key2)
        {
            switch ((key1 ^ key2) - 10)
            {
                case 0:
                    return settings.DisabledColor;
                case 1:
                    return settings.DeltaColor;
                default:
                    return default(Color);
            }
        }

        internal static void SetStripLineOffset<T0>(T0 stripLine, double offset, int key1, int key2) where T0 : StripLine => stripLine.IntervalOffset = offset;
    }
}
