// Stand-in for DevComponents DotNetBar SuperGrid (see SuperGrid.Grid.cs): members the option chain (047 ctlChain.FullRedraw/.DragEvents/.FilterCounts/.RowProcessing,
// OptionChainGridControl.PriceCells, WhatIfPlannerPanel) calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DevComponents.DotNetBar.SuperGrid
{
    public partial class GridContainer
    {
        // Collapses the nested rows down to the given number of levels.
        public void CollapseAll(int levels)
        {
            if (levels <= 0) return;
            foreach (var r in Rows.OfType<GridContainer>()) { r.CollapseAll(levels - 1); r.Expanded = false; }
        }
    }

    public partial class GridPanel
    {
        // The names of the breakpoints set on the panel while the caller updates it.
        private readonly HashSet<string> breakpoints = new HashSet<string>();

        public bool CellFormattingEnabled { get; set; } = true;

        public void SetBreakpoint(string name) => breakpoints.Add(name);

        public void RemoveBreakpoint(string name) => breakpoints.Remove(name);
    }

    public partial class SuperGridControl
    {
        public SelectedElementCollection GetSelectedElements() => PrimaryGrid.SelectedElements;
    }

    public partial class GridColumnCollection
    {
        // The library's column collection is a CollectionBase: the columns as one.
        public static implicit operator CollectionBase(GridColumnCollection columns) => columns == null ? null : new ColumnList(columns);

        private sealed class ColumnList : CollectionBase
        {
            public ColumnList(IEnumerable<GridColumn> columns) { foreach (var c in columns) InnerList.Add(c); }
        }
    }
}
