using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace IxroLio.Portfolio.Resources.Forms
{
    // The table's row count and the name box border's style class its designer sets,
    // which no file holds.
    internal partial class frmHedgeSettings
    {
        internal static void SetRowCount<T0>(T0 table, int count, char key1, int key2) where T0 : TableLayoutPanel
        {
            table.RowCount = count;
        }

        internal static void SetStyleClass<T0>(ElementStyle style, T0 className, int key1, int key2) where T0 : class
        {
            style.Class = className as string;
        }
    }
}
