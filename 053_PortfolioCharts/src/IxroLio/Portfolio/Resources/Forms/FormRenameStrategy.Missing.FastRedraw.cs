using IxroLio.UI;

namespace IxroLio.Portfolio.Resources.Forms
{
    // The redraw HedgeSummaryPanel.NestedTypes's ChartHolder.RefreshChart runs on one chart per INT_Redraw (the panel's fast
    // redraw, round robin), which no file holds: the chart's own fast redraw.
    internal static partial class FormRenameStrategy
    {
        internal static void FastRedraw<T0>(T0 part, int key1, int key2) where T0 : AbstractPartControl
        {
            part.FastRedraw();
        }
    }
}
