using System.Windows.Forms;

namespace PortfolioCharts
{
    // ContextResolver: no file holds the class. Here only the tab index and column count setters RenameDialog's
    // designer calls; the members other left-out files call through it are not written.
    internal static partial class ContextResolver
    {
        internal static void SetTabIndex<T0>(T0 control, int index, int key1, int key2) where T0 : Control
        {
            control.TabIndex = index;
        }

        internal static void SetColumnCount<T0>(T0 table, int count, char key1, char key2) where T0 : TableLayoutPanel
        {
            table.ColumnCount = count;
        }
    }
}
