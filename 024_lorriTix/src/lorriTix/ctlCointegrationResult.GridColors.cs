/*
 * Finds grid columns by their tag ID, recolors the result grid and wraps grid updates so they run
 * on the GUI thread. ColorizeGrid first clears the four color collections on every non-null pair.
 * It then calls ColorizeColumn once per column type with a fixed set of arguments, and adds two
 * more columns only when a permission check passes. ColorizeGrid, GridSuspendLayout and
 * GridResumeLayout each compare the current managed thread ID with m_guiThreadID and, when they
 * differ, hand the work to a handler through Invoke. OnPairRedraw only raises the updated flag
 * while holding a lock on the control itself.
 */
using calneVo;
using beeUI;
using DevComponents.DotNetBar.SuperGrid;
using App.Charting;
using System;
using System.Threading;
using System.Windows.Forms;

namespace lorriTix
{
    public partial class ctlCointegrationResult : UserControl
    {
        /// <summary>
        /// Scans PrimaryGrid.Columns in order and returns the first column whose Tag is a
        /// GenericColumnTag with a matching columnID. Columns with no tag or with another tag type
        /// are skipped. Null is returned when nothing matches, including when the grid has no
        /// columns.
        /// </summary>
        protected DevComponents.DotNetBar.SuperGrid.GridColumn GetColumn(TGridColumns id)
        {
            foreach (GridColumn column in grd.PrimaryGrid.Columns)
            {
                GenericColumnTag genericColumnTag = column.Tag as GenericColumnTag;
                // columnID is cast to TGridColumns before the comparison, so the tag's stored ID
                // must use the same numbering as the enum.
                if (genericColumnTag != null && (TGridColumns)genericColumnTag.columnID == id)
                    return column;
            }
            return null;
        }

        /// <summary>
        /// Coloriza as informações do grid.
        /// </summary>
        protected void ColorizeGrid()
        {
            try
            {
                // Controls must be touched from the thread that created them. Invoke runs
                // HandleColorizeGrid synchronously on that thread, and this call then returns
                // without coloring anything on the calling thread.
                if (Thread.CurrentThread.ManagedThreadId != this.m_guiThreadID)
                {
                    this.Invoke(new MethodInvoker(this.HandleColorizeGrid));
                    return;
                }

                // Colors from the previous pass are cleared first so each pass starts from empty
                // collections, and null entries in Pairs are skipped.
                foreach (CointegrationPair pair in this.Pairs)
                {
                    if (pair != null)
                    {
                        pair.BackgroundColor.Clear();
                        pair.ForegroundColor.Clear();
                        pair.SelectedBackgroundColor.Clear();
                        pair.SelectedForegroundColor.Clear();
                    }
                }

                // Each call passes the column, an order (0 or COLORIZE_DESCENDING), a value, three
                // null arguments and two further values. Most columns pass NaN for those values.
                // RATIO and PROFIT_RATIO are the only columns that pass 1 as the third argument
                // together with 0 and 2 as the last two.
                ColorizeColumn(GetColumn(TGridColumns.COINTEGRATION), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.RATIO), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, 1d, null, null, null, 0d, 2d);
                // The two asset weight columns pass 1 as the third argument like RATIO, but they
                // keep NaN for the last two values.
                ColorizeColumn(GetColumn(TGridColumns.ASSET_A_WEIGHT), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, 1d, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.ASSET_B_WEIGHT), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, 1d, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.CONFIDENCE_LEVEL), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.ESTIMATED_BARS_TO_ZERO), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.MAX_SPREAD_DIVERGENCE), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.SPREAD_ZERO_CROSSES), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.AVERAGE_SPREAD_CROSSING_INTERVAL), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.BARS_FROM_ZERO), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, double.NaN, null, null, null, double.NaN, double.NaN);
                // The z-score and level columns pass symmetric values: -2 for the minimum and down
                // levels, and 2 for the maximum and up levels. ZSCORE_LAST_VALUE and the two
                // per-asset z-score columns pass 0 instead.
                ColorizeColumn(GetColumn(TGridColumns.MIN_ZSCORE), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, -2d, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.MAX_ZSCORE), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, 2d, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.ZSCORE_LAST_VALUE), 0, 0d, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.OPTIMIZED_PL), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.OPTIMIZED_UP_LEVEL), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, 2d, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.OPTIMIZED_DOWN_LEVEL), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, -2d, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.OPTIMIZED_NUM_TRADES), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.OPTIMIZED_DRAWDOWN), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.OPTIMIZED_BARS_IN_MARKET), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.STANDARD_PL), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.STANDARD_UP_LEVEL), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, 2d, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.STANDARD_DOWN_LEVEL), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, -2d, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.STANDARD_NUM_TRADES), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.STANDARD_DRAWDOWN), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.STANDARD_BARS_IN_MARKET), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.HISTORICAL_BARS), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.ASSET_A_INDEXED_PRICE), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.ASSET_B_INDEXED_PRICE), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.ASSET_A_ZSCORE), 0, 0d, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.ASSET_B_ZSCORE), 0, 0d, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.ZSCORE_DIVERGENCE), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.ZSCORE_NUM_CROSSINGS), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.ZSCORE_AVERAGE_INTERVAL), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.ZSCORE_LAST_CROSS), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.PROFIT_RATIO), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, 1d, null, null, null, 0d, 2d);
                ColorizeColumn(GetColumn(TGridColumns.ASSET_A_LASTPRICE), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.ASSET_B_LASTPRICE), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.RSQUARED), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.OPTIMIZED_AVG_TRADE), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.STANDARD_AVG_TRADE), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.STANDARD_NUM_WINNING), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                // For the trade statistics, only the losing-count columns use COLORIZE_DESCENDING,
                // while the winning counts and the average winning and losing values use order 0.
                ColorizeColumn(GetColumn(TGridColumns.STANDARD_NUM_LOSING), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.STANDARD_AVG_WINNING), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.STANDARD_AVG_LOSING), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.OPTIMIZED_NUM_WINNING), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.OPTIMIZED_NUM_LOSING), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.OPTIMIZED_AVG_WINNING), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.OPTIMIZED_AVG_LOSING), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.STANDARD_AVG_BARS_TRADE), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, double.NaN, null, null, null, double.NaN, double.NaN);
                ColorizeColumn(GetColumn(TGridColumns.OPTIMIZED_AVG_BARS_TRADE), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, double.NaN, null, null, null, double.NaN, double.NaN);

                // The two QQ plot columns are passed to ColorizeColumn only when this permission
                // check returns true. Otherwise no call is made for them in this pass.
                if (ControlPanelForm.CheckPermission((UserPermissions)66, 'Ɗ', 413))
                {
                    ColorizeColumn(GetColumn(TGridColumns.QQPLOT_AVG_DISTANCE), GenericColumnTag.TColorizeOrder.COLORIZE_DESCENDING, double.NaN, null, null, null, double.NaN, double.NaN);
                    ColorizeColumn(GetColumn(TGridColumns.QQPLOT_QUALITY), 0, double.NaN, null, null, null, double.NaN, double.NaN);
                }
            }
            catch (Exception ex)
            {
                // Any exception raised during the pass is shown in a message box built by
                // ExtendedMessage instead of being passed on to the caller. This includes
                // exceptions that Invoke brings back from the GUI thread.
                MessageBox.Show(calneVo.Extensions.ExtendedMessage(ex, -1));
            }
        }

        /// <summary>
        /// Begins a data update on the primary grid, moving to the GUI thread when needed.
        /// GridResumeLayout ends that update, so the two are used as a pair around a batch of grid
        /// changes.
        /// </summary>
        protected void GridSuspendLayout()
        {
            if (Thread.CurrentThread.ManagedThreadId != this.m_guiThreadID)
            {
                this.Invoke(new MethodInvoker(this.HandleGridSuspendLayout));
            }
            else
            {
                this.grd.PrimaryGrid.BeginDataUpdate();
            }
        }

        /// <summary>
        /// Ends the data update begun by GridSuspendLayout, using the same thread check and Invoke
        /// hand-off. The sender argument is not used in either method.
        /// </summary>
        protected void GridResumeLayout()
        {
            if (Thread.CurrentThread.ManagedThreadId != this.m_guiThreadID)
            {
                this.Invoke(new MethodInvoker(this.HandleGridResumeLayout));
            }
            else
            {
                this.grd.PrimaryGrid.EndDataUpdate();
            }
        }

        /// <summary>
        /// Marks the control as updated when a pair asks to be redrawn. No drawing happens here,
        /// and the sender argument is not read.
        /// </summary>
        public virtual void OnPairRedraw(CointegrationPair sender)
        {
            bool lockTaken = false;
            try
            {
                // The ref overload sets lockTaken only once the monitor is held. That way the
                // finally block releases the lock only if it was acquired, even when Enter fails
                // partway. The lock is taken on this, so any other code locking the control shares
                // the same monitor.
                System.Threading.Monitor.Enter(this, ref lockTaken);
                this.updated = true;
            }
            finally
            {
                if (lockTaken)
                    System.Threading.Monitor.Exit(this);
            }
        }
    }
}
