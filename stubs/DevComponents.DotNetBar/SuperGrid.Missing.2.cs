// Stand-in for DevComponents DotNetBar SuperGrid (see SuperGrid.Grid.cs): settings the symbol grid panel
// (086 SymbolGrid/SymbolGridPanel.Designer.cs) sets; they hold their values.
using System.Drawing;

namespace DevComponents.DotNetBar.SuperGrid
{
    public partial class GridColumnCollection
    {
        public Font DefaultFont { get; set; }
    }

    public partial class GridPanel
    {
        public bool AutoInsertNewRow { get; set; }
    }

    public partial class GridColumnHeader
    {
        public RowHeaderVisibility RowHeaderVisibility { get; set; }
    }
}
