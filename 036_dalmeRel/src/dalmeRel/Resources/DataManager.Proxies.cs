// Members of dalmeRel.Resources.DataManager that the watchlist grid calls and Resources/DataManager.Designer.cs does not
// hold. The decoder's table is not in the source: DecodeString returns no text.
namespace dalmeRel.Resources
{
	internal sealed partial class DataManager
	{
		internal static string DecodeString(int a, int b, int c)
		{
			return "";
		}

		internal sealed partial class WatchlistFormState
		{
			internal global::System.Windows.Forms.ToolStripSeparator ChartSeparator;
			internal global::System.Windows.Forms.ToolStripSeparator OrdersSeparator;
			internal global::System.Windows.Forms.ToolStripSeparator SelectionSeparator;
			internal global::System.Windows.Forms.ToolStripSeparator ColumnsSeparator;
			internal global::System.Windows.Forms.ToolStripMenuItem OrdersItem;
			internal global::System.Windows.Forms.ToolStripMenuItem OrdersSubItem;
			internal global::System.Windows.Forms.ToolStripMenuItem ColumnsItem;
			internal global::System.Windows.Forms.ToolStripMenuItem IndicatorsItem;
			internal global::System.Windows.Forms.ToolStripMenuItem IndicatorsSubItem;
			internal global::System.Windows.Forms.ToolStripMenuItem AlertsSubItem;
			internal global::System.Windows.Forms.ToolStripMenuItem QuickAlertsItem;
			internal global::System.Windows.Forms.ToolStripMenuItem RefreshItem;
			internal global::System.Windows.Forms.ToolStripMenuItem AutoRefreshItem;
			internal global::System.Windows.Forms.ToolStripMenuItem CaptureRowItem;
			internal global::System.Windows.Forms.ContextMenuStrip ColumnContextMenu;
		}
	}
}
