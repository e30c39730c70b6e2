using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The tag and point colour setters PortfolioChartControl3.2 and PortfolioChartControl5 call, the date axis
    // PortfolioChartControl5 takes its cursor strip line from (its designer's labelled line is on AxisX) and a decoder-key type PortfolioChartControl3.2 hands a decoder; no file holds the class.
    internal sealed partial class HedgeSettingsForm2
    {
        internal static void SetTag<T0, T1>(T1 control, T0 tag, int key1, char key2) where T1 : Control => control.Tag = tag;

        internal static void SetColor<T0>(T0 properties, Color color, int key1, char key2) where T0 : DataPointCustomProperties => properties.Color = color;

        internal static Axis GetAxis<T0>(T0 area, int key1, char key2) where T0 : ChartArea => area.AxisX;

        internal sealed class RatesLoadContext
        {
        }
    }
}
