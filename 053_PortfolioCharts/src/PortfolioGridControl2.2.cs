/*
 * Routes SuperGrid events from the portfolio tree grid to the child panels under strategy rows
 * whose Tag is a SuspendedStrategyPair. Edit, formatting and click events go to an AlertGridPanel
 * when one raised them. Expanding such a row builds its ColumnCacheEntry and AlertGridPanel the
 * first time, then refreshes them on later expands. Collapsing it passes each child to
 * ChartAreaPositioner.Refresh and forces a full garbage collection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.Editors;

using galdaLio;
using beeUI;

using IxroLio.UI;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioGridControl2 : AbstractPartControl
    {
        #region TreeGridControl Events Handlers Impl.
        #region Edit Events.
        void OnGridEditBegin(object m, GridEditEventArgs n)
        {
            AlertGridPanel grid = n.GridPanel as AlertGridPanel;
            if (grid != null)
                grid.ValidateEdit(m, n);
        }
        void OnGridEditEnd(object m, GridEditEventArgs n)
        {
            AlertGridPanel grid = n.GridPanel as AlertGridPanel;
            if (grid != null)
                grid.ApplyRepeatCount(m, n);
        }
        #endregion Edit Events.

        void OnGetColumnHeaderToolTip(object m, GridGetColumnHeaderToolTipEventArgs n)
        {
            // The help tooltip is hidden before any early return, so it never stays visible over a
            // new header.
            exportState.HelpTooltip.HideTooltip();
            if (n == null || n.GridColumn == null || n.GridPanel == null)
                return;
            // The column name is the fallback tooltip and stays whenever no property tooltip is
            // found below.
            n.ToolTip = $"{n.GridColumn.Name}";
            if (n.GridPanel is AlertGridPanel)
            {
                n.ToolTip = "" + n.ToolTip;
                return;
            }
            // Only columns tagged with a GenericColumnTag can get a property tooltip; the columnID
            // is cast to StrategyContext.Properties for the lookup.
            GenericColumnTag tag = n.GridColumn.Tag as GenericColumnTag;
            if (tag == null)
                return;
            if (StrategyContext.PropertiesTooltips.TryGetValue((StrategyContext.Properties)tag.columnID, out string tooltip) == true)
                n.ToolTip = tooltip;
        }
        void OnGridBeforeExpand(object m, GridBeforeExpandEventArgs n)
        {
            if (n == null)
                return;
            GridRow gridRow = n.GridContainer as GridRow;
            if (gridRow != null)
            {
                SuspendedStrategyPair pair = gridRow.Tag as SuspendedStrategyPair;
                if (pair == null || pair.GetContext() == null)
                    return;

                // A row with no children has not been expanded before, so both panels are created
                // with the row, and the return skips the refresh loop.
                if (gridRow.Rows.Count < 1)
                {
                    new ColumnCacheEntry(pair.GetContext(), gridRow);
                    new AlertGridPanel(pair.GetContext(), gridRow);
                    return;
                }

                // Child rows are matched by type; any other element type is left untouched.
                foreach (GridElement element in gridRow.Rows)
                {
                    if (element is ColumnCacheEntry cache)
                        cache.RefreshData();
                    else if (element is AlertGridPanel alerts)
                        alerts.LoadWorkflowRows();
                }
            }
        }
        void OnGridAfterCollapse(object m, GridAfterCollapseEventArgs n)
        {
            if (n == null)
                return;
            GridRow gridRow = n.GridContainer as GridRow;
            if (gridRow != null)
            {
                SuspendedStrategyPair pair = gridRow.Tag as SuspendedStrategyPair;
                if (pair == null || pair.GetContext() == null)
                    return;

                foreach (GridElement element in gridRow.Rows)
                {
                    // Each panel type gets its own pair of arguments; other child types are
                    // skipped.
                    if (element is ColumnCacheEntry cache)
                        ChartAreaPositioner.Refresh(cache, 37, 15);
                    else if (element is AlertGridPanel alerts)
                        ChartAreaPositioner.Refresh(alerts, 255, 213);
                }

                // Runs on every collapse of a strategy row and blocks the UI thread until pending
                // finalizers finish.
                GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                GC.WaitForPendingFinalizers();
            }
        }
        void OnGetCellFormattedValue2(object m, GridGetCellFormattedValueEventArgs n)
        {
            // Every other panel uses the control's general formatter.
            if (n.GridPanel is AlertGridPanel panel)
                panel.FormatCellValue(m, n);
            else
                OnGetCellFormattedValue(m, n);
        }
        void OnGridCellClick(object m, GridCellClickEventArgs n)
        {
            // Clicks on any other panel are ignored.
            if (n.GridPanel is AlertGridPanel panel)
                panel.HandleCellClick(m, n);
        }
        #endregion TreeGridControl Events Handlers Impl.
    }
}
