namespace Hedging.Controls
{
    // Proxy wrappers the hedging controls call on this class (not in the source).
    internal sealed partial class PerformanceChartPanel
    {
        internal static void SetHeaderRowHeight<T0>(T0 header, int height, char key1, int key2) where T0 : DevComponents.DotNetBar.SuperGrid.GridColumnHeader
        {
            header.RowHeight = height;
        }
    }
}
