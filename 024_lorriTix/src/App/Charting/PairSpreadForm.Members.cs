// Members the invalid-data window PairSpreadForm names and that no file holds: the row-header proxy on frmSpreadGridView
// (the same proxy ctlSpreadViewComplete.SetRowHeadersVisible stands for in SpreadPanel.cs), the column header text of
// frmInvalidData (its table is not in the source: ""), the decoder key CointegrationResultForm.ColumnFilterClosure and the
// obfuscator's constant buffer ConstantData.CharBuffer (frmManualPair_it.Designer_it.cs writes its element 425).
using DevComponents.DotNetBar.SuperGrid;

namespace lorriTix
{
    public partial class frmSpreadGridView
    {
        internal static void SetRowHeadersVisible<T0>(T0 panel, bool value, int key1, int key2) where T0 : GridPanel
        {
            panel.ShowRowHeaders = value;
        }
    }
}

namespace lorriTix.Resources.Forms
{
    internal sealed partial class frmInvalidData
    {
        internal static string GetLocalizedString()
        {
            return string.Empty;
        }
    }
}

namespace App.Charting
{
    internal sealed partial class CointegrationResultForm
    {
        internal sealed class ColumnFilterClosure
        {
        }
    }

    internal sealed partial class ConstantData
    {
        internal static char[] CharBuffer = new char[512];
    }
}

namespace App.Charting
{
    // The filter window's name column (CointegrationResultForm) is given its sort cycle through this proxy.
    internal sealed partial class SpreadChartView2
    {
        internal static void SetSortCycle<T0>(T0 column, DevComponents.DotNetBar.SuperGrid.SortCycle cycle, char key1, int key2) where T0 : GridColumn
        {
            column.SortCycle = cycle;
        }
    }
}
