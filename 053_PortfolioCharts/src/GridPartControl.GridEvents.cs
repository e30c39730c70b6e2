/*
 * Handles the SuperGrid events of this part control and routes each one by the type of grid panel
 * it concerns. Expanding a row whose Tag is a SuspendedContextPair with a context builds a
 * ColumnGridPanel and an AlertGridPanel on first expansion and refreshes them on later ones.
 * Collapsing clears their rows and forces a full garbage collection. Formatting, click and edit
 * events go to the AlertGridPanel when the event's panel is one, and tooltips are built from the
 * column header text.
 */
using System;
using DevComponents.DotNetBar.SuperGrid;
using galdaLio;
using beeUI;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class GridPartControl : IxroLio.UI.AbstractPartControl
    {
        private void OnBeforeRowExpand(object confObj, GridBeforeExpandEventArgs eArgs)
        {
            if (eArgs == null)
                return;

            GridRow gridRow = eArgs.GridContainer as GridRow;
            if (gridRow == null)
                return;

            var pair = gridRow.Tag as SuspendedContextPair;
            if (pair == null)
                return;

            if (pair.GetContext() == null)
                return;

            // No child rows means first expansion, so both panels are constructed from the row's
            // context. They are not stored here, and later expansions look for them among
            // gridRow.Rows instead.
            if (gridRow.Rows.Count < 1)
            {
                new ColumnGridPanel(pair.GetContext(), gridRow);
                new AlertGridPanel(pair.GetContext(), gridRow);
                return;
            }

            // On later expansions the existing children are refreshed rather than rebuilt. Each
            // child is tested as a ColumnGridPanel first, then as an AlertGridPanel, and any other
            // row type is skipped.
            foreach (var element in gridRow.Rows)
            {
                var columnPanel = element as ColumnGridPanel;
                if (columnPanel != null)
                {
                    columnPanel.RefreshGridData();
                    continue;
                }

                var alertPanel = element as AlertGridPanel;
                if (alertPanel != null)
                    alertPanel.LoadAlertRows();
            }
        }

        private void OnAfterRowCollapse(object confObj, GridAfterCollapseEventArgs eArgs)
        {
            if (eArgs == null)
                return;

            if (!(eArgs.GridContainer is GridRow gridRow))
                return;

            if (!(gridRow.Tag is SuspendedContextPair pair))
                return;

            if (pair.GetContext() == null)
                return;

            // Only the panels' rows are cleared and the panels stay in gridRow.Rows. This keeps
            // Rows.Count above zero, so the next expansion takes the refresh path instead of
            // constructing new panels.
            foreach (var element in gridRow.Rows)
            {
                if (element is ColumnGridPanel)
                    (element as ColumnGridPanel).Rows.Clear();
                else if (element is AlertGridPanel)
                    (element as AlertGridPanel).Rows.Clear();
            }

            // Each collapse forces a blocking collection of every generation on the calling thread
            // and then waits for finalizers. The collapse handler does not return until both
            // finish.
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
            GC.WaitForPendingFinalizers();
        }

        private void OnCellValueFormatting(object confObj, GridGetCellFormattedValueEventArgs eArgs)
        {
            // Alert panels format their own cells. Every other panel, including column panels,
            // uses the shared SuperGridRow_GetCellFormattedValue handler.
            if ((eArgs.GridPanel as AlertGridPanel) != null)
                (eArgs.GridPanel as AlertGridPanel).OnGetCellFormattedValue(confObj, eArgs);
            else
            {
                SuperGridRow_GetCellFormattedValue(confObj, eArgs);
            }
        }

        private void OnCellClick(object confObj, GridCellClickEventArgs eArgs)
        {
            var alertPanel = eArgs.GridPanel as AlertGridPanel;
            if (alertPanel != null)
                alertPanel.OnGridCellClick(confObj, eArgs);
        }

        private void OnEditBegin(object confObj, GridEditEventArgs eArgs)
        {
            var alertPanel = eArgs.GridPanel as AlertGridPanel;
            if (alertPanel != null)
                alertPanel.ValidateCellEdit(confObj, eArgs);
        }

        private void OnEditEnd(object confObj, GridEditEventArgs eArgs)
        {
            var alertPanel = eArgs.GridPanel as AlertGridPanel;
            if (alertPanel != null)
                alertPanel.ApplyRepeatCount(confObj, eArgs);
        }

        private void OnGetCellToolTip(object confObj, GridGetCellToolTipEventArgs eArgs)
        {
            if (eArgs == null)
                return;

            // The tooltip needs the cell's column for its header text, so an incomplete cell
            // leaves the tooltip unchanged.
            if (eArgs.GridCell == null || eArgs.GridCell.GridColumn == null || eArgs.GridCell.GridPanel == null)
                return;

            // Two Replace passes each swap one decoded string in the header text for one resource
            // string. This header-based tooltip is set for cells of every panel type.
            eArgs.ToolTip = eArgs.GridCell.GridColumn.HeaderText
                .Replace(ChartPartControl2.DecodeString(8, 1813050353, typeof(PayoffAnalysisControl.AnalysisState), 4L),
                         IxroLio.Portfolio.Properties.Resources.DecodeString(6, 1854806488, 6L))
                .Replace(ChartPartControl2.DecodeString(2, 1813049370, typeof(SimulationAnalysisView.TypeInitHelper), 15L),
                         IxroLio.Portfolio.Properties.Resources.DecodeString(1, 1854806495, 12L));

            if (!(eArgs.GridPanel is AlertGridPanel))
                return;

            var columnTag = eArgs.GridCell.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null)
                return;

            // columnID is cast to a StrategyContext.Properties value. If PropertiesTooltips has no
            // entry for it, the header-based tooltip set above is kept.
            var property = (StrategyContext.Properties)columnTag.columnID;
            string toolTip;
            if (StrategyContext.PropertiesTooltips.TryGetValue(property, out toolTip))
                eArgs.ToolTip = toolTip;
        }

        private void OnGetColumnHeaderToolTip(object confObj, GridGetColumnHeaderToolTipEventArgs eArgs)
        {
            if (eArgs == null)
                return;

            if (eArgs.GridColumn == null || eArgs.GridPanel == null)
                return;

            eArgs.ToolTip = eArgs.GridColumn.HeaderText
                .Replace(ChartPartControl2.DecodeString(2, 1813050363, typeof(AlertGridPanel.AlertItemHolder3), 3L),
                         IxroLio.Portfolio.Properties.Resources.DecodeString(7, 1854806489, 15L))
                .Replace(ChartPartControl2.DecodeString(1, 1813049369, typeof(IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram), 4L),
                         IxroLio.Portfolio.Properties.Resources.DecodeString(3, 1854806493, 15L));

            // Unlike cell tooltips, column headers outside alert panels get a decoded prefix and
            // return early, so only alert panel columns can receive a property tooltip.
            if (!(eArgs.GridPanel is AlertGridPanel))
            {
                eArgs.ToolTip = string.Concat(ChartPartControl4.DecodeString(6, null, 1202620818, null), eArgs.ToolTip);
                return;
            }

            var columnTag = eArgs.GridColumn.Tag as GenericColumnTag;
            if (columnTag == null)
                return;

            // Same lookup as for cells: a missing dictionary entry leaves the replaced header text
            // as the tooltip.
            var property = (StrategyContext.Properties)columnTag.columnID;
            string toolTip;
            if (StrategyContext.PropertiesTooltips.TryGetValue(property, out toolTip))
                eArgs.ToolTip = toolTip;
        }
    }
}
