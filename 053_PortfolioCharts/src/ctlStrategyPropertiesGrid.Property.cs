/*
 * Decides which strategy property columns the grid shows and in what order, and lets the user pick
 * them in a dialog. ReadColumnProperties gathers the visible tagged columns in on-screen order.
 * ApplyColumnProperties does the reverse: it hides tagged columns, then shows the requested ones
 * after the frozen or untagged columns, and stores the list in the portfolio layout. ChooseColumns
 * seeds the dialog with the current order and passes the chosen list to ApplyColumnProperties.
 * INT_FullRedraw rebuilds the rows while the grid's updates are suspended.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using galdaLio;
using zalneBex;
using beeUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using IxroLio.Strategy.UI;
using IxroLio.UI;
using IxroLio.Workflow.Core;
using galdaLio.Strategies;

#endregion

namespace PortfolioCharts
{
    /// <summary>
    ///     Strategy Properties DataGrid
    /// </summary>
    internal sealed partial class PortfolioGridControl2
        : AbstractPartControl
    {
        #region private methods

        public List<StrategyContext.Properties> ReadColumnProperties()
        {
            List<StrategyContext.Properties> result = null;

            // Keyed by DisplayIndex so that iterating yields columns in on-screen order; Add
            // throws if two visible columns share a DisplayIndex.
            var columnsI = new SortedDictionary<int, Tuple<StrategyContext.Properties, string>>();

            foreach (var uiColumn in strategyGrid.PrimaryGrid.Columns)
            {
                var uiColumn2 = uiColumn as GridColumn;

                var uiTag = uiColumn2?.Tag as GenericColumnTag;

                if (uiTag == null)
                {
                    continue;
                }

                var columnID = (StrategyContext.Properties) uiTag.columnID;

                var columnName = StrategyContext.PropertiesHeaders[columnID];

                var itemC = new Tuple<StrategyContext.Properties, string>(columnID, columnName);

                // Hidden columns are skipped, so the result holds only visible tagged columns.
                if (!uiColumn2.Visible)
                {
                    continue;
                }

                columnsI.Add(uiColumn2.DisplayIndex, itemC);
            }

            if (result == null)
            {
                result = new List<StrategyContext.Properties>();
            }

            foreach (var itemI in columnsI)
            {
                result.Add(itemI.Value.Item1);
            }

            // The list is normalized before it is returned, so its contents may differ from the
            // columns read.
            NormalizeColumns(result);

            return result;
        }

        public void ApplyColumnProperties(List<StrategyContext.Properties> columns)
        {
            if (columns == null)
            {
                return;
            }

            // NormalizeColumns works on the caller's list, and that same list object is later
            // stored in the layout.
            NormalizeColumns(columns);

            // i counts frozen or untagged columns so that the requested columns get display
            // indexes after them; with two frozen columns, i is 2 and the first requested column
            // gets DisplayIndex 2.
            var i = 0;
            foreach (var uiColumn in strategyGrid.PrimaryGrid.Columns)
            {
                var uiTag = (uiColumn as GridColumn)?.Tag as GenericColumnTag;

                if (((GridColumn) uiColumn).IsHFrozen || uiTag == null)
                {
                    i++;
                    continue;
                }

                // Tagged columns with a null columnID keep their visibility and do not advance i.
                if (uiTag.columnID == null)
                {
                    continue;
                }

                ((GridColumn) uiColumn).Visible = false;
            }

            foreach (var itemC in columns)
            {
                // Columns are looked up by the enum value's name; values with no matching column,
                // or matching a frozen one, are skipped.
                var column = (GridColumn) strategyGrid.PrimaryGrid.Columns[itemC.ToString()];

                if (column == null || column.IsHFrozen)
                {
                    continue;
                }

                column.Visible = true;
                column.DisplayIndex = i++;
            }

            // Still-hidden columns are numbered after the visible ones, so every column ends up
            // with a distinct display index.
            foreach (var uiColumn in strategyGrid.PrimaryGrid.Columns)
            {
                var uiColumn2 = uiColumn as GridColumn;

                if (uiColumn2.Visible)
                {
                    continue;
                }

                uiColumn2.DisplayIndex = i++;
            }

            if (portfolioData?.PortfolioLayout != null)
            {
                // An empty list still hides the columns, but it is not saved, so the layout keeps
                // its previous column list.
                if (columns.Count > 0)
                {
                    portfolioData.PortfolioLayout.StrategiesColumns = columns;
                }
            }
        }

        private void ChooseColumns()
        {
            // The current visible order becomes the dialog's starting selection.
            var columnsOrder = new SortedDictionary<int, StrategyContext.Properties>();

            foreach (var uiColumn in strategyGrid.PrimaryGrid.Columns)
            {
                var uiColumn2 = uiColumn as GridColumn;

                if (!uiColumn2.Visible)
                {
                    continue;
                }

                var uiTag = uiColumn2.Tag as GenericColumnTag;

                if (uiTag == null)
                {
                    continue;
                }

                var columnName = (StrategyContext.Properties) uiTag.columnID;

                columnsOrder.Add(uiColumn2.DisplayIndex, columnName);
            }

            using (var chooser = new frmChoosePropertiesCategory<StrategyContext.Properties>(
                       columnsOrder.Values.ToList(),
                       StrategyContext.Categories,
                       StrategyContext.PropertiesHeaders,
                       StrategyContext.PropertiesTooltips))
            {
                chooser.HasDefault = true;
                var result = chooser.ShowDialog();

                List<StrategyContext.Properties> columns = null;

                switch (result)
                {
                    // Retry replaces the selection with the list from LoadVisibleColumns.
                    case DialogResult.Retry:
                        columns = LoadVisibleColumns();

                        break;

                    // OK keeps the first element of each tuple from chooser.result, in the
                    // dialog's order.
                    case DialogResult.OK:

                        columns = new List<StrategyContext.Properties>();

                        foreach (var item in chooser.result)
                        {
                            columns.Add(item.Item1);
                        }

                        break;

                    // Any other result leaves the grid untouched.
                    default:
                        return;
                }

                if (columns != null)
                {
                    ApplyColumnProperties(columns);

                    m_autoSize = true;
                }
            }
        }

        #endregion

        #region required methods

        protected override void INT_FullRedraw()
        {
            // Row rebuilding runs with grid updates suspended; EndUpdate sits in finally so the
            // grid resumes even if the rebuild throws, and the error is logged rather than
            // rethrown.
            strategyGrid.BeginUpdate();

            try
            {
                RebuildStrategyRows();
            }
            catch (Exception exc)
            {
                Logger.DefaultLogger.LOG_Report_Error("StrategyResults Controls", exc);
            }
            finally
            {
                strategyGrid.EndUpdate();

                // The control is marked initialized even when the rebuild failed.
                isInitialized = true;
            }

            // Resets the timer so its next tick comes 2500 after this redraw and then repeats
            // every 2500.
            if (refreshTimer != null)
            {
                refreshTimer.Change(2500, 2500);
            }
        }

        #endregion
    }
}
