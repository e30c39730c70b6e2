// Stand-in for DevComponents DotNetBar SuperGrid (not served): GridCell is comparable with another cell, as the
// library's is (055's simple results list reads a row's cell through IComparable<GridCell>); cells compare by value.
using System;
using System.Collections;

namespace DevComponents.DotNetBar.SuperGrid
{
    public partial class GridCell : IComparable<GridCell>
    {
        public int CompareTo(GridCell other) => Comparer.Default.Compare(Value, other?.Value);
    }
}
