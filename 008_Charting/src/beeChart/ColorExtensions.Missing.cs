using System.Drawing;

namespace beeChart
{
    // The ToColor the chart's template code calls on StockChartX's colours; no file held it. It gives the OLE
    // colour the chart template stores (ChartTemplate's colours are OLE ints, read back with ColorTranslator.FromOle).
    // StockChartX gives some colours as OLE colours (uint), the AxStockChartX stand-in gives others as Color.
    internal static class ColorExtensions
    {
        internal static int ToColor(this uint oleColor)
        {
            return unchecked((int)oleColor);
        }

        internal static int ToColor(this Color color)
        {
            return ColorTranslator.ToOle(color);
        }
    }
}
