using System.Windows.Forms;

namespace PortfolioCharts
{
    // The holder SimulationAnalysisView's designer calls as CollectionHelpers (the
    // chart control's background image layout), which no file holds.
    internal static partial class CollectionHelpers
    {
        internal static void SetBackgroundImageLayout<T0>(T0 control, ImageLayout layout, int key1, int key2) where T0 : Control => control.BackgroundImageLayout = layout;
    }
}
