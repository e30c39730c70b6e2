/*
 * Releases the option chain grid's resources on disposal and handles two custom window messages.
 * One message scrolls the strike column into view; the other takes rows from the thread-safe
 * holder and publishes them to the grid. Because WndProc runs on the control's UI thread, both
 * actions run there.
 */
namespace OptionChainGrid
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using calneVo;
    using DevComponents.DotNetBar.SuperGrid;
    using IxroLio.Chain.Resources;
    using IxroLio.UI;
    using galdaLio.Strategies;
    using IxroLio.Chain.Controls;

    /// <summary>
    /// options chain user control
    /// </summary>
    internal sealed partial class OptionChainGridControl : AbstractPartControl
    {
        /// <summary>
        /// Row list shared across threads; it is read and replaced only through this wrapper, as
        /// the 0x0402 handler does with TestAndSet.
        /// </summary>
        private readonly ThreadSafeObject<List<GridRow>> gridRows = new ThreadSafeObject<List<GridRow>>();
        private List<StrategyContext> strategyContexts = new List<StrategyContext>();
        /// <summary>
        /// Concurrent map from grid cell to an int index; it is cleared and dropped on dispose.
        /// </summary>
        private ConcurrentDictionary<GridCell, int> cellIndexes = new ConcurrentDictionary<GridCell, int>();
        private ToolStripSeparator menuSeparator;

        /// <summary>
        /// Holds the grid, index maps, components and selection and price state that Dispose
        /// releases.
        /// </summary>
        FrmMissingUnderlyingPrice.FormControls gridHost = new FrmMissingUnderlyingPrice.FormControls();
        protected override void Dispose(bool disposing)
        {
            // Managed teardown happens only when disposing; null checks skip members already
            // released by an earlier call.
            if (disposing)
            {
                if (gridHost.columnIndexes != null)
                {
                    gridHost.columnIndexes.Clear();
                    gridHost.columnIndexes = null;
                }

                if (cellIndexes != null)
                {
                    cellIndexes.Clear();
                    cellIndexes = null;
                }

                if (gridHost.superGrid != null)
                {
                    // The grid container is reset before its rows and columns are cleared.
                    CtlSimpleChain.ResetGridContainer(gridHost.superGrid.PrimaryGrid, 662, 'ʪ');
                    gridHost.superGrid.PrimaryGrid.Rows.Clear();
                    gridHost.superGrid.PrimaryGrid.Columns.Clear();
                }

                if (gridHost.components != null)
                {
                    gridHost.components.Dispose();
                    gridHost.components = null;
                }

                strategyContexts = null;
                gridHost.expirySelections = null;
                gridHost.priceValues = null;
            }

            // Runs whether or not disposing is true.
            base.Dispose(disposing);
        }

        protected override void WndProc(ref Message m)
        {
            // 0x0401 and 0x0402 are WM_USER+1 and WM_USER+2, private to this control.
            switch (m.Msg)
            {
                case 0x0401:
                    {
                        // If no Strike column is found, nothing is scrolled.
                        GridColumn
                            column = (GridColumn)IxroLio.Chain.Resources.ctlComparison.GetGridColumn(gridHost.superGrid, (object)ColumnId.Strike, gridHost.superGrid.PrimaryGrid, 'į', 'ő');
                        if (column != null)
                        {
                            column.EnsureVisible(true);
                        }
                    }
                    break;
                case 0x0402:
                    {
                        var
                            rowSource = new GridRowSource();
                        // Rows starts as null, so a non-null value after TestAndSet means
                        // CaptureRows supplied rows.
                        rowSource.Rows = null;

                        // The filter delegate is created on first use and cached in
                        // DelegateCache.RowFilter for later messages.
                        gridRows.TestAndSet(DelegateCache.RowFilter ?? (DelegateCache.RowFilter = new Func<List<GridRow>, bool>(DelegateCache.Instance.AcceptAllRows)), new Func<List<GridRow>, List<GridRow>>(rowSource.CaptureRows));
                        if (rowSource.Rows != null)
                        {
                            PublishAndExpandRows(rowSource.Rows);
                        }
                    }
                    break;
                default:
                    // All other messages go to the base class so normal window handling continues.
                    base.WndProc(ref m);
                    break;
            }
        }
    }
}
