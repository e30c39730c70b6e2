/*
 * Handles the SuperGrid events for the strategy part. A row whose Tag is a SuspendedStrategyPair
 * with a context gets an ActiveStrategyBinder and a WorkflowGridPanel on its first expand, and
 * these children are refreshed on later expands. On collapse their rows are cleared and a full
 * garbage collection is forced. Cell format, click and edit events go to the WorkflowGridPanel
 * when the event's panel is one, and formatting otherwise falls back to this control's own
 * FormatCellValue. Header tooltips are built from the column header text, then prefixed for
 * workflow panels or replaced by a per-property tooltip.
 */
using System;
using galdaLio.Strategies;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class StrategyPartControl : AbstractPartControl
    {
        // ----------------------------- [ events ] ---------------------------------
        /// <summary>
        /// Event occurs before grid row is expanded - creates the strategy detail rows or refreshes the existing ones
        /// </summary>
        private void OnGridBeforeExpand(object sender, GridBeforeExpandEventArgs e)
        {
            if (e == null) return;
            GridRow gridrow;
            if ((gridrow = e.GridContainer as GridRow) != null)
            {
                SuspendedStrategyPair pair = gridrow.Tag as SuspendedStrategyPair;
                if (pair != null && null != pair.GetContext())
                {
                    // An empty child list marks a first expand, so the binder and panel are built
                    // from the pair's context and this row, and the method returns without
                    // refreshing anything.
                    if (gridrow.Rows.Count < 1)
                    {
                        new ActiveStrategyBinder(pair.GetContext(), gridrow);
                        new WorkflowGridPanel(pair.GetContext(), gridrow);
                        return;
                    }
                    // On later expands each child is refreshed by its type: binders re-read their
                    // grid and workflow panels reload quick alerts. Children of any other type are
                    // skipped.
                    foreach (var element in gridrow.Rows)
                    {
                        ActiveStrategyBinder binder;
                        if ((binder = element as ActiveStrategyBinder) != null)
                            binder.RefreshGrid();
                        WorkflowGridPanel panel;
                        if ((panel = element as WorkflowGridPanel) != null)
                            panel.LoadQuickAlerts();
                    }
                }
            }
        }

        /// <summary>
        /// Event occurs after collapse of the grid row - clears the strategy detail rows and frees memory
        /// </summary>
        private void OnGridAfterCollapse(object sender, GridAfterCollapseEventArgs e)
        {
            if (e == null) return;
            GridRow gridrow;
            if ((gridrow = e.GridContainer as GridRow) != null)
            {
                SuspendedStrategyPair pair = gridrow.Tag as SuspendedStrategyPair;
                if (pair != null && null != pair.GetContext())
                {
                    // Only the rows inside each binder or panel are cleared, and the children stay
                    // in gridrow.Rows. The row's child count therefore stays above zero, so the
                    // next expand refreshes them instead of building new ones.
                    foreach (var element in gridrow.Rows)
                    {
                        ActiveStrategyBinder binder;
                        WorkflowGridPanel panel;
                        if ((binder = element as ActiveStrategyBinder) != null)
                            binder.Rows.Clear();
                        else if ((panel = element as WorkflowGridPanel) != null)
                            panel.Rows.Clear();
                    }
                    // A blocking full-generation collection runs after every collapse of a row
                    // with a context, and WaitForPendingFinalizers holds the handler until pending
                    // finalizers have run.
                    GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
                    GC.WaitForPendingFinalizers();
                }
            }
        }

        /// <summary>
        /// Event occurs at display of cell
        /// </summary>
        private void OnGridGetCellFormattedValue(object sender, GridGetCellFormattedValueEventArgs e)
        {
            // Workflow panels format their own cells, and every other panel, including the
            // top-level strategy rows, uses this control's FormatCellValue.
            if (e.GridPanel is WorkflowGridPanel)
                ((WorkflowGridPanel)e.GridPanel).FormatCellValue(sender, e);
            else
                FormatCellValue(sender, e);
        }

        /// <summary>
        /// Event occurs when the cell is clicked
        /// </summary>
        private void OnGridCellClick(object sender, GridCellClickEventArgs e)
        {
            // Clicks and edits are acted on only inside workflow panels, and events from other
            // panels are ignored.
            if (e.GridPanel is WorkflowGridPanel)
                ((WorkflowGridPanel)e.GridPanel).HandleCellClick(sender, e);
        }

        /// <summary>
        /// Edit ending event
        /// </summary>
        private void OnGridCellEdit(object sender, GridEditEventArgs e)
        {
            if (e.GridPanel is WorkflowGridPanel)
                ((WorkflowGridPanel)e.GridPanel).ValidateGridEdit(sender, e);
        }

        /// <summary>
        /// Edit ended event
        /// </summary>
        private void OnGridCellEditComplete(object sender, GridEditEventArgs e)
        {
            // Per the summaries, ValidateGridEdit runs as an edit is ending and
            // ApplyRepeatCountEdit after it has ended, so validation comes before the repeat count
            // is applied.
            if (e.GridPanel is WorkflowGridPanel)
                ((WorkflowGridPanel)e.GridPanel).ApplyRepeatCountEdit(sender, e);
        }

        /// <summary>
        /// Tooltips
        /// </summary>
        private void OnGridColumnHeaderToolTip(object sender, GridGetColumnHeaderToolTipEventArgs e)
        {
            // Any open super tooltip is hidden first, even when the method then returns without
            // setting a tooltip.
            superTooltip.HideTooltip();
            if (e == null || e.GridColumn == null || e.GridPanel == null)
                return;
            // The default tooltip is the header text followed by four pieces from lookup calls.
            e.ToolTip = e.GridColumn.HeaderText
                        + PortfolioWorkspaceControl.LookupString(2016743239, 1, null, 'ä')
                        + HedgeSettingsPanel.DecryptString(1272593945, 7, typeof(WorkflowGridPanel.AlertRowState))
                        + ItemPickerForm.LookUpString(null, 1379918199, null, 2)
                        + HedgeSettingsPanel.DecryptString(1272593950, 0, typeof(PortfolioWorkspace));
            // Workflow panel columns get one more looked-up prefix and return here, so the
            // property-tooltip lookup never reaches them.
            if (e.GridPanel is WorkflowGridPanel)
            {
                e.ToolTip = string.Concat(PortfolioWorkspaceControl.LookupStringB('>', 5, 864650382), e.ToolTip);
                return;
            }
            // The tag's columnID is cast to StrategyContext.Properties. When PropertiesTooltips
            // has an entry for that property, it replaces the whole default tooltip; with no
            // entry, the header-based text stays.
            if (e.GridColumn.Tag != null && e.GridColumn.Tag is GenericColumnTag)
            {
                StrategyContext.Properties property = (StrategyContext.Properties)((GenericColumnTag)e.GridColumn.Tag).columnID;
                if (StrategyContext.PropertiesTooltips.TryGetValue(property, out string tt))
                {
                    e.ToolTip = tt;
                }
            }
        }
    }
}
