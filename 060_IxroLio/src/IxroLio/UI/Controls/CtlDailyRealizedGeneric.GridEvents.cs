/*
 * Tracks which row collapses and, once a row holding a DailyRealizedItem has collapsed, passes its
 * child panels and detail cells to ReleaseContainer, forces a full garbage collection, then clears
 * the stored row and scrolls it back into view. The row is stored in gridHost.Row by
 * OnGridBeforeCollapse and read back by OnGridAfterCollapse. A right-click records the ColumnPanel
 * under the pointer and shows the context menu, or records the DailyRealizedDetailCells there
 * without a menu.
 */
using galdaLio.Strategies;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.Windows.Forms;

namespace IxroLio.UI.Controls
{
    public sealed partial class CtlDailyRealizedGeneric : UserControl
    {
        private void OnGridBeforeCollapse(object sender, GridBeforeCollapseEventArgs e)
        {
            if (e != null && e.GridContainer is GridRow r)
            {
                gridHost.Row = r;
            }
        }
        private void OnGridAfterCollapse(object sender, GridAfterCollapseEventArgs e)
        {
            if (e != null && e.GridContainer is GridRow gr && gr.Tag is DailyRealizedItem)
            {
                foreach (GridElement el in gr.Rows)
                {
                    if (el is ColumnPanel panel)
                    {
                        IxroLio.UI.Resources.CtlFuturesTermStructure.ReleaseContainer(panel);
                    }
                    else if (el is DailyRealizedDetailCells cells)
                    {
                        IxroLio.UI.Resources.CtlFuturesTermStructure.ReleaseContainer(cells);
                    }
                }
                // Collects every generation and then blocks until pending finalizers finish, so
                // this handler returns only after that work is done.
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                GC.WaitForPendingFinalizers();

                // The stored row is read and then cleared; if no row was stored before the
                // collapse, currentRow is null and nothing scrolls.
                GridRow currentRow = gridHost.Row;
                gridHost.Row = null;
                if (currentRow != null)
                {
                    currentRow.EnsureVisible(true);
                }
            }
        }
        private void OnGridMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            GridElement element = gridHost.SuperGrid.GetElementAt(e.Location);
            GridColumnHeader header = element as GridColumnHeader;

            // The header's panel is tried first, with the element's own panel as the fallback.
            ColumnPanel panel = header?.GridPanel as ColumnPanel;
            if (panel == null)
                panel = element?.GridPanel as ColumnPanel;

            DailyRealizedDetailCells cells = header?.GridPanel as DailyRealizedDetailCells;
            if (cells == null)
                cells = element?.GridPanel as DailyRealizedDetailCells;

            // A ColumnPanel wins: when both lookups succeed, only columnPanel is set and
            // decoderState keeps its old value.
            if (panel != null)
            {
                columnPanel = panel;
                gridHost.ContextMenu.Show(Cursor.Position);
            }
            else if (cells != null)
            {
                decoderState = cells;
            }
        }
    }
}
