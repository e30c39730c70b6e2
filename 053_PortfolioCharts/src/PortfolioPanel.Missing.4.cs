using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    // The point text setter its bar fill calls, which no file holds; the
    // twin lines in ChartPartControl.SliderEvents set point.Label to the same value text (or date and value) before they
    // switch the shown label off.
    internal sealed partial class PortfolioPanel
    {
        internal static void SetDataPointText<T0, T1>(T0 point, T1 text, char key1, int key2) where T0 : DataPointCustomProperties where T1 : class
        {
            point.Label = text as string;
        }
    }
}
