/*
 * Handles the grid events for a strategy table whose rows carry a SuspendedStrategy tag and expand
 * into a detail view. Expanding a row builds a CellElement and an AlertGridPanel the first time
 * and refreshes them afterwards. Collapsing clears their rows and forces a garbage collection.
 * Formatting, click, edit and tooltip events go to the AlertGridPanel when they come from one, and
 * are handled at strategy-table level otherwise.
 */
using System;
using galdaLio;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class AlertsPartControl : AbstractPartControl
    {
        /// <summary>
        /// Children are built only when the row has none. For example, the first expand sees
        /// Rows.Count 0 and constructs both; a later expand finds them in row.Rows and calls
        /// RefreshData and LoadQuickAlerts instead.
        /// </summary>
        private void OnGridBeforeExpand(object sender, GridBeforeExpandEventArgs e)
        {
            if (e is null)
                return;

            if (e.GridContainer is not GridRow row)
                return;

            // Rows without a SuspendedStrategy tag, such as rows of an inner table, are ignored.
            var strategy = row.Tag as SuspendedStrategy; if (strategy is null) return;

            if (strategy.Context() is null)
                return;

            if (row.Rows.Count < 1)
            {
                // Both constructors receive strategy.Context(), which is why a null context
                // returns early above.
                new CellElement(strategy.Context(), row);
                new AlertGridPanel(strategy.Context(), row);
                return;
            }

            foreach (object element in row.Rows)
            {
                if (element is CellElement cells)
                    cells.RefreshData();
                if (element is AlertGridPanel panel)
                    panel.LoadQuickAlerts();
            }
        }
        /// <summary>
        /// Only the children's own rows are cleared and the children stay in row.Rows, so the next
        /// expand takes the refresh path rather than rebuilding.
        /// </summary>
        private void OnGridAfterCollapse(object sender, GridAfterCollapseEventArgs e)
        {
            if (e == null)
                return;

            if (e.GridContainer as GridRow is not GridRow row)
                return;

            // row check; when from the inner table, it is null
            if (row.Tag is not SuspendedStrategy strategy) return;
            if (strategy.Context() == null) return;

            // remove subtables
            foreach (object element in row.Rows)
            {
                if (element is CellElement cells)
                    cells.Rows.Clear();
                else if (element is AlertGridPanel panel)
                    panel.Rows.Clear();
            }

            // call GC
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
            // Blocks until finalizers queued by the forced collection have run, before the handler
            // returns.
            GC.WaitForPendingFinalizers();
        }
        private void OnGridGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            // is a part of detailed view of Strategy table
            if (e.GridPanel as AlertGridPanel is AlertGridPanel panel)
                panel.FormatCellValue(sender, e);
            // strategy table
            else
                OnCellFormattedValue(sender, e);
        }
        /// <summary>
        /// Click, edit-value and edit-end events act only inside an AlertGridPanel; strategy-table
        /// cells get no handling from these three handlers.
        /// </summary>
        private void OnGridCellClick(object sender, GridCellClickEventArgs e) { if (e.GridPanel as AlertGridPanel is AlertGridPanel panel) panel.HandleCellClick(sender, e); }
        private void OnGridEditValue(object sender, GridEditEventArgs e) { if (e.GridPanel as AlertGridPanel is AlertGridPanel panel) panel.ValidateAlertEdit(sender, e); }
        private void OnGridEditEnd(object sender, GridEditEventArgs e) { if (e.GridPanel as AlertGridPanel is AlertGridPanel panel) panel.ApplyRepeatCount(sender, e); }
        private void OnGridGetCellToolTip(object sender, GridGetCellToolTipEventArgs e)
        {
            if (e != null)
            {
                // Cells without a column or a value get no tooltip at all.
                if (e.GridCell is null || e.GridCell.GridColumn is null || e.GridCell.Value is null)
                    return;

                e.ToolTip = e.GridCell.GridColumn.HeaderText + " - " + " - ";

                // ignore strategy table level
                if (e.GridPanel is AlertGridPanel)
                    return;

                // columnID is cast to StrategyContext.Properties; a property with no entry in
                // PropertiesTooltips keeps the header-text default set above.
                if (e.GridCell.GridColumn.Tag is GenericColumnTag tag)
                    if (StrategyContext.PropertiesTooltips.TryGetValue((StrategyContext.Properties)tag.columnID, out string tooltip))
                        e.ToolTip = tooltip;
            }
        }
        private void OnGridGetColumnHeaderToolTip(object sender, GridGetColumnHeaderToolTipEventArgs e)
        {
            if (e != null)
            {
                if (e.GridColumn is null || e.GridPanel is null)
                    return;

                e.ToolTip = e.GridColumn.HeaderText + " - " + " - ";

                if (e.GridPanel is AlertGridPanel)
                {
                    // Alert-panel headers get an extra leading separator and skip the property
                    // lookup.
                    e.ToolTip = " - " + e.ToolTip;
                    return;
                }

                // Strategy headers without a GenericColumnTag keep the header-text default.
                var tag = e.GridColumn.Tag as GenericColumnTag;
                if (tag is null) return;

                if (StrategyContext.PropertiesTooltips.TryGetValue((StrategyContext.Properties)tag.columnID, out string tooltip))
                    e.ToolTip = tooltip;
            }
        }
    }
}
