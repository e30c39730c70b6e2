/*
 * Saves and restores which grid columns are visible and in what order, through a layout object
 * written to and read from a file. Saving first calls GetColumnLayout, which gives every column a
 * non-negative display index. It then writes the names of the visible columns in ascending display
 * index. Loading hands the stored names to SetColumnLayout. If no layout object comes back, it
 * instead shows every column in its collection order.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace lorriTix
{
    public partial class ctlCointegrationResult : UserControl
    {
        /// <summary>
        /// Saves the visible columns, in display order, to a file.
        /// </summary>
        /// <param name="fileName">File name.</param>
        public void SaveColumnLayout(string fileName)
        {
            ColumnsLayoutData o = new ColumnsLayoutData();
            // Keyed by display index so that enumeration follows on-screen order; Add throws if
            // two columns share an index.
            var theList = new SortedList<int, DevComponents.DotNetBar.SuperGrid.GridColumn>();
            // Gives columns with no display index a distinct one past the highest in use.
            GetColumnLayout();
            for (int i = 0; i < grd.PrimaryGrid.Columns.Count; i++)
            {
                var col = grd.PrimaryGrid.Columns[i] as DevComponents.DotNetBar.SuperGrid.GridColumn;
                if (col != null)
                {
                    theList.Add(col.DisplayIndex, col);
                }
            }
            
            // Enumerating the sorted list gives ascending display index, so the saved names keep
            // on-screen order, and hidden columns are skipped.
            foreach (var kpv in theList)
            {
                var col = kpv.Value;
                if (col == null)
                {
                    continue;
                }

                if (col.Visible)
                {
                    o.visibleColumns.Add(col.Name);
                }
            }
            
            o.SaveToFile(fileName);
        }
        /// <summary>
        /// Loads column visibility and order from a file
        /// </summary>
        /// <param name="fileName">File name.</param>
        public void LoadColumnLayout(string fileName)
        {
            var theLayout = ColumnsLayoutData.LoadFromFile(fileName);

            // The is test is false for null, so a load that returns nothing falls through to the
            // reset below.
            if (theLayout is ColumnsLayoutData)
            {
                SetColumnLayout(theLayout.visibleColumns);
                return;
            }

            // In the reset, each column's display index becomes its position in the collection and
            // it is made visible, with the changes batched between BeginUpdate and EndUpdate.
            grd.BeginUpdate();

            for (int i = 0; i < grd.PrimaryGrid.Columns.Count; i++)
            {
                var col = grd.PrimaryGrid.Columns[i];
                if (col is DevComponents.DotNetBar.SuperGrid.GridColumn)
                {
                    (col as DevComponents.DotNetBar.SuperGrid.GridColumn).DisplayIndex = i;
                    col.Visible = true;
                }
            }

            grd.EndUpdate();
        }

        /// <summary>
        /// Returns currently visible columns names and ordered according to columns order.
        /// </summary>
        public List<string> GetColumnLayout()
        {
            // Starting at -1 means that if no column has an index yet, the first one assigned gets
            // 0.
            int lastGargateOrder = -1;
            for (int i = 0; i < grd.PrimaryGrid.Columns.Count; i++)
            {
                var col = grd.PrimaryGrid.Columns[i] as DevComponents.DotNetBar.SuperGrid.GridColumn;
                if (col != null)
                {
                    if (col.DisplayIndex > lastGargateOrder)
                        lastGargateOrder = col.DisplayIndex;
                }
            }

            for (int i = 0; i < grd.PrimaryGrid.Columns.Count; i++)
            {
                var col = grd.PrimaryGrid.Columns[i] as DevComponents.DotNetBar.SuperGrid.GridColumn;
                if (col != null)
                {
                    // For example, indices 0, 2, -1, -1 give a highest index of 2, so the two
                    // unassigned columns become 3 and 4, in collection order.
                    if (col.DisplayIndex < 0)
                    {
                        col.DisplayIndex = ++lastGargateOrder;
                    }
                }
            }

            var theList = new List<string>();
            // Visible columns that share a display index make Add throw here.
            var theOrderList = new SortedList<int, string>();
            for (int i = 0; i < grd.PrimaryGrid.Columns.Count; i++)
            {
                var col = grd.PrimaryGrid.Columns[i];
                if (col != null)
                {
                    if (col.Visible)
                        theOrderList.Add(col.DisplayIndex, col.Name);
                }
            }
            foreach (var kpv in theOrderList)
                theList.Add(kpv.Value);

            return theList;
        }
    }
}
