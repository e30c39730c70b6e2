// The result grid's sorter, which ctlCointegrationResult.GridEvents.cs (Grd_SortChanged) names and no file holds: written from
// its caller. It orders the pairs by the grid's sort columns in turn, each by the pair's measure of that column
// (CointegrationPair.GetMeasureValue of the column id its GenericColumnTag holds), descending where the column sorts so.
using System.Collections;
using System.Collections.Generic;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;

namespace lorriTix
{
    internal sealed class OverspreadGridSortComparer : IComparer<CointegrationPair>
    {
        private readonly GridColumn[] columns;

        private OverspreadGridSortComparer(GridColumn[] columns)
        {
            this.columns = columns;
        }

        internal static void Sort(ref IList<CointegrationPair> pairs, GridColumn[] columns)
        {
            if (pairs == null || columns == null)
                return;
            List<CointegrationPair> list = pairs as List<CointegrationPair> ?? new List<CointegrationPair>(pairs);
            list.Sort(new OverspreadGridSortComparer(columns));
            pairs = list;
        }

        public int Compare(CointegrationPair x, CointegrationPair y)
        {
            if (ReferenceEquals(x, y))
                return 0;
            if (x == null)
                return -1;
            if (y == null)
                return 1;
            foreach (GridColumn column in columns)
            {
                GenericColumnTag tag = column == null ? null : column.Tag as GenericColumnTag;
                if (tag == null)
                    continue;
                TGridColumns id = (TGridColumns)tag.columnID;
                int result = Comparer.Default.Compare(x.GetMeasureValue(id), y.GetMeasureValue(id));
                if (result != 0)
                    return column.SortDirection == SortDirection.Descending ? -result : result;
            }
            return 0;
        }
    }
}
