/*
 * Supplies grid tooltips and keeps the grid's row order in step with the strategy's securities.
 * Both tooltip handlers read a GenericColumnTag from the column and turn its columnID into a
 * security property tooltip. RebuildGridRows puts the existing rows back in the strategy's order,
 * but only when no update is running and the grid is neither grouped nor sorted. The remaining
 * helpers clear the chart and selection, or show resource-text dialogs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using App.OptionInfo;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using IxroLio.UI.Resources;

namespace IxroLio.UI.Controls.Parts
{
    public partial class CtlStrategyMixedLegs : AbstractPartControl
    {
        #region DataGrid Behavior & Events
        /// <summary>
        /// The tooltip depends only on the column, not the row: columnID is cast through int to a
        /// security property. A missing cell, column, tag or ID leaves the tooltip unchanged.
        /// </summary>
        void SetCellToolTip(object d, GridGetCellToolTipEventArgs e)
        {
            if (e == null) return;
            GridCell t = (e as GridCellEventArgs).GridCell;
            if (t == null) return;
            if (t.GridColumn == null) return;
            GenericColumnTag tag = t.GridColumn.Tag as GenericColumnTag;
            if (tag == null) return;
            if (tag.columnID == null) return;
            e.ToolTip = galdaLio.Security.GetPropertyTooltip((galdaLio.Security.Properties)(int)(tag.columnID));
        }
        /// <summary>
        /// This does the same lookup as the cell handler, but for column headers.
        /// </summary>
        void SetColumnHeaderToolTip(object d, GridGetColumnHeaderToolTipEventArgs e)
        {
            if (e == null) return;
            if ((e as GridColumnEventArgs).GridColumn == null) return;
            GenericColumnTag tag = (e as GridColumnEventArgs).GridColumn.Tag as GenericColumnTag;
            if (tag == null) return;
            if (tag.columnID == null) return;
            e.ToolTip = galdaLio.Security.GetPropertyTooltip((galdaLio.Security.Properties)(int)(tag.columnID));
        }

        void RebuildGridRows(object d, GridEventArgs e)
        {
            if (strategy == null) return;
            if (strategy.IsUpdating) return;

            // A grouped or sorted grid keeps its own order, so the strategy order is applied only
            // when neither is active.
            if (grid.PrimaryGrid.GroupColumns != null && grid.PrimaryGrid.GroupColumns.Count > 0) return;

            foreach (GridColumn column in grid.PrimaryGrid.Columns)
                if (column != null && column.SortDirection != SortDirection.None)
                    return;

            var orderedSecurities = strategy.GetOrderedSecuritiesList();
            var rowsByIndex = new SortedDictionary<int, GridRow>();
            foreach (GridRow row in grid.PrimaryGrid.Rows)
            {
                var security = row.Tag as galdaLio.Security;
                if (security == null) continue;
                // For example, with the ordered list A, B, C and rows C, A, the indices are 2 and
                // 0, so the rows are re-added as A, C.
                var index = orderedSecurities.IndexOf(security);
                if (index < 0) continue;

                // Add throws if two rows carry the same security, because both map to the same
                // index.
                rowsByIndex.Add(index, row);
            }

            grid.PrimaryGrid.BeginDataUpdate();
            // Rows that have no security tag, or whose security is missing from the list, are not
            // re-added.
            grid.PrimaryGrid.Rows.Clear();

            foreach (var entry in rowsByIndex)
            {
                grid.PrimaryGrid.Rows.Add(entry.Value);
            }

            grid.PrimaryGrid.EndDataUpdate();
        }
        #endregion

        private void ResetState()
        {
            greeksChart.Securities.Clear();
            SelectedSecurity = null;
        }

        private static void ShowPrompt()
        {
            // The numeric and character arguments pass straight to ShowTaskDialog alongside the
            // resource message and title.
            SymbolDetailsPanel.ShowTaskDialog<string, IWin32Window, string>(IxroLio.UI.Resources.ctlStrategyMixedLegs.PromptMessage(), IxroLio.UI.Resources.ctlStrategyMixedLegs.PromptTitle(), false, null, 383, 'ź');
        }

        private static void ShowNotice()
        {
            SymbolDetailsPanel.ShowTaskDialog<string, IWin32Window, string>(IxroLio.UI.Resources.ctlStrategyMixedLegs.NoticeMessage(), IxroLio.UI.Resources.ctlStrategyMixedLegs.NoticeTitle(), false, null, 1012, 'ϱ');
        }
    }
}
