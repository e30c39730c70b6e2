using System.Drawing;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    // The template colours PayoffColorPanel's load reads under one name, told apart by
    // the keys' xor as its save writes them back: 4 the background top, 2 the foreground, 3 the crossed-up bar colour, which no file holds.
    internal static partial class EventBinder
    {
        internal static Color GetTemplateColor<T0>(T0 template, int key1, int key2) where T0 : PayoffChartTemplate
        {
            switch (key1 ^ key2)
            {
                case 2:
                    return template.ForegroundColor;
                case 3:
                    return template.CrossedUpBarColor;
                default:
                    return template.BackgroundColorTop;
            }
        }
    }
}
