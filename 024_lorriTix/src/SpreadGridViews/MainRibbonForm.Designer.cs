#pragma warning disable 1591

namespace SpreadGridViews
{
    sealed partial class MainRibbonForm : DevComponents.DotNetBar.RibbonForm
    {
        private System.Windows.Forms.ContextMenuStrip GridContextMenu;
        private System.Windows.Forms.ToolStripMenuItem ExportMenuItem;
        [System.Security.SecuritySafeCritical]
internal static bool ReadZoomState<T0>(T0 c, int e, short p) where T0: System.Windows.Forms.DataVisualization.Charting.AxisScaleView{
    return c.IsZoomed;
}
        [System.Security.SecuritySafeCritical]
internal static void PrepareGrid<T0>(T0 c, int e, int p) where T0: DevComponents.DotNetBar.SuperGrid.SuperGridControl{
    c.BeginUpdate();
}
        [System.Security.SecuritySafeCritical]
internal static void SetAxisOffset<T0>(T0 c, double e, int p, short t) where T0: System.Windows.Forms.DataVisualization.Charting.Axis{
    c.IntervalOffset = e;
}
    }
}
#pragma warning restore 1591
